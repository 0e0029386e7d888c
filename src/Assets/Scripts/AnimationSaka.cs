/*
 * Camera controller for a hand model. In edit mode, pressing and releasing the mouse on the same
 * finger collider picks a finger through the Target property. Setting Target updates nail
 * colliders, layers, the painting target and the hand animator flag. It then restarts the Movement
 * coroutine, which flies the camera's parent to the stored position for that index, turns it
 * toward the nail, eases the field of view and rolls the camera. Index 0 returns to the whole-hand
 * view, and 6 and 7 reset the hand rotation.
 */
using UnityEngine;
using System.Collections;

public class AnimationSaka : MonoBehaviour {

	/// <summary>
	/// Colliders switched on or off together by SetAllFingersColliders.
	/// </summary>
	public Collider[] fingers;

	private GameObject clickedItem;

	private GameObject releasedItem;

	private InterfejsAnimacije interfaceAnimacije;
	private int targetIndex;
	private Vector3 target;
	private float targetAngle;
	private GameObject targetObject;
	public float smoothing = 0.5f;
	/// <summary>
	/// Camera roll in degrees, kept between moves. targetAngle is stored with 360 added so both
	/// values sit around 360.
	/// </summary>
	private float currentAngle = 360;

	private float targetFieldOfView = 27;

	public AnimationSaka () {
	}

	void Awake () {

		this.interfaceAnimacije = GameObject.Find ("Interfejs kamera").GetComponent<InterfejsAnimacije> ();
	}

	void Update () {

		// Clicks count only in edit mode while the camera is on the whole-hand view (index 0), the
		// shop scroll mask is hidden, copyActiveState is -1 and zoom-in is allowed.
		if (InterfejsAnimacije.isInEditMode && this.targetIndex == 0 && !GameObject.Find ("Ceo SHOP").GetComponent<AnimCeoShop> ().maskaScroll.activeSelf && Interfejs.copyActiveState == -1 && AnimHand.disableZoomIn == false) {
			// Klik
			if (Input.GetMouseButtonDown (0)) {

				clickedItem = this.RaycastFunction (Input.mousePosition);

			}
			// Otpustio je misa
			else if (Input.GetMouseButtonUp (0)) {


				releasedItem = this.RaycastFunction (Input.mousePosition);
				// Press and release must hit objects with the same name, so dragging off a finger
				// picks nothing.
				if (releasedItem != null && clickedItem != null && clickedItem.name == releasedItem.name) {

					if (releasedItem.name == "ThumbFinger1_R") {
						this.Target = 1;
					} else if (releasedItem.name == "IndexFinger1_R") {
						this.Target = 2;
					} else if (releasedItem.name == "MiddleFinger1_R") {
						this.Target = 3;
					} else if (releasedItem.name == "RingFinger1_R") {
						this.Target = 4;
					} else if (releasedItem.name == "PinkyFinger1_R") {
						this.Target = 5;
					}

				}


			}

		}


	}

	/// <summary>
	/// Puts every child under the finger's "holderNew" on layer "NokatMaska" when active, or
	/// "NokatMaskaDisabled" otherwise.
	/// </summary>
	void SetLayerPrst (bool isActive, int index) {
		string stringLayer = "NokatMaskaDisabled";
		if (isActive) {
			stringLayer = "NokatMaska";
		}
		foreach (Transform child in Parser.getSakaObject (index).transform.FindChild ("holderNew")) {
			child.gameObject.layer = LayerMask.NameToLayer (stringLayer);
		}

	}

	void DisableLayerAllPrst () {
		for (int i = 1; i <= 5; i++) {
			SetLayerPrst (false, i);
		}
	}

	public void SetAllFingersColliders (bool isActive) {
		foreach (Collider finger in fingers) {
			finger.enabled = isActive;
		}
	}

	private GameObject RaycastFunction (Vector3 vector) {
		// 1 << 12 is a mask for layer 12 only, so the 500-unit ray ignores colliders on every
		// other layer.
		int layerMask = 1 << 12;
		// How far into the scene ray shoots
		float projectionDepth = 500.0f;
		
		// Ray from the mouse cursor on screen in the direction of the camera
		Ray ray = GetComponent <Camera>().ScreenPointToRay (vector);
		
		// Initialise the hit variable
		RaycastHit hit;
		
		// Returns true if the collider intersects with the ray within the projection depth
		if (Physics.Raycast (ray, out hit, projectionDepth, layerMask)) {
			// Returns the game object attached to the collider that intersects with the ray (true) or null otherwise (false)
			return hit.collider.gameObject;
		} else {
			return null;
		}
	}

	public int Target {
		get {
			return targetIndex;
		}
		set
		{
			// Setting the current value again does nothing, so a repeat click does not restart
			// Movement.
			if (targetIndex != value)
			{

				if (value == 6 || value == 7) {
					GameObject.Find ("femaleHandNUL").GetComponent<RotacijaRuke> ().ResetRotate ();
				}
				else if (value != 0)
				{
                    targetFieldOfView = Parser.getFieldOfView(SakaBase.sakaItem.noktiShape);

                    // The zoom-out command is sent only when leaving the whole-hand view, not when
                    // moving between fingers.
                    if (targetIndex == 0) {
						interfaceAnimacije.MoveCurrentZoomOutComand ();
					}

					GameObject.Find ("Farbanje").GetComponent<Farbanje>().SetNokatZaFrabanje(value - 1);
					this.DisableColiderNokti();
					this.SetColiderNokat(value);
					this.DisableLayerAllPrst();
					this.SetLayerPrst(true, value);
					GameObject.Find("HandLoRezNailsHiRezLinked06 1").GetComponent<Animator>().SetInteger("flag", 1);

					GameObject.Find("femaleHandNUL").GetComponent<RotacijaRuke>().ResetRotate();

					if(ModeManager.mode == "JEWELS")
					{
						interfaceAnimacije.MoveCurrentModPaleta();
						GameObject.Find("KATEGORIJE").GetComponent<ModeManager>().Restart();
					}
				}
				else {
					targetFieldOfView = Parser.getFieldOfView("saka");

					// Coming back from 6 or 7 skips the zoom-out command.
					if (targetIndex != 6 && targetIndex != 7) {
						interfaceAnimacije.MoveCurrentZoomOutComand ();
					}


					GameObject.Find ("HandLoRezNailsHiRezLinked06 1").GetComponent<Animator> ().SetInteger ("flag", 2);
				}
				target = Parser.getCameraVector(value);
				targetAngle = Parser.GetCameraRotation(value) + 360;
				// For 6 and 7 targetObject keeps its old value, so Movement keeps looking at the
				// last finger's nail.
				if (value != 6 && value != 7) {
					targetObject = Parser.getSakaObject(value).transform.GetChild(0).gameObject;
				}
				targetIndex = value;
			
				// StopCoroutine with a name stops only coroutines started by name, which is why
				// Movement is started by its name too.
				StopCoroutine("Movement");
				StartCoroutine("Movement",target);
			}


		}
	}

	/// <summary>
	/// Runs until the parent is within 0.01 of target. Beyond 30% of the start distance it lerps
	/// with a factor that grows by 1+3·deltaTime per frame until it reaches smoothing. Below 0.05
	/// it closes 10% per frame, and between those it uses smoothing·deltaTime. Turn speed rises for
	/// the first 59 frames, to 3.95 on the whole-hand view and 12.8 otherwise. The hand's box
	/// collider is off for the whole move.
	/// </summary>
	IEnumerator Movement(Vector3 target) {
		float currentSmot = 0.2f;
		float startDistance = Vector3.Distance(gameObject.transform.parent.position, target);
		float speed = 1f;
		int frameCount = 0;
		float pomerajAngle = -0.3f;
		// The roll goes 0.3 degrees per frame toward targetAngle, with the sign chosen here.
		if (targetAngle > currentAngle) {
			pomerajAngle = -pomerajAngle;
		}
		GameObject.Find("femaleHand").GetComponent<BoxCollider>().enabled = false;
		while (Vector3.Distance(gameObject.transform.parent.position, target) > 0.01f)
		{

			if (Vector3.Distance(gameObject.transform.parent.position, target) > 0.3f * startDistance)
			{
				gameObject.transform.parent.position = Vector3.Lerp(gameObject.transform.parent.position, target, currentSmot * Time.deltaTime);
				
				if (currentSmot < smoothing){ 
					currentSmot *= 1 + 3 * Time.deltaTime;
				}
			}
			else if (Vector3.Distance(gameObject.transform.parent.position, target) < 0.05f)
			{
				gameObject.transform.parent.position = Vector3.Lerp (gameObject.transform.parent.position, target, 0.1f);
			}
			else
			{
				gameObject.transform.parent.position = Vector3.Lerp (gameObject.transform.parent.position, target, smoothing * Time.deltaTime);
			}
			frameCount ++;
			if (frameCount < 60) {
				if (targetIndex == 0) {
					speed += 0.05f;

				} else {
					speed += 0.2f;
				}
			}
			Vector3 positionTarget = new Vector3(0,0,0);
			// The camera looks at the first child if it is named "Quad", otherwise at the child
			// named by the current nail shape.
			if (targetObject.transform.GetChild(0).name == "Quad"){
				positionTarget = targetObject.transform.GetChild(0).position;
			}
			else{
				positionTarget = targetObject.transform.FindChild(SakaBase.sakaItem.noktiShape).position;
			}

			Quaternion q = Quaternion.LookRotation( positionTarget - transform.parent.position);
			
			transform.parent.rotation = Quaternion.Slerp( transform.parent.rotation, q, speed * Time.deltaTime);
			
			// The field of view moves 4·speed degrees per second until it is within 0.3 of the
			// target.
			if (GetComponent<Camera>().fieldOfView - 0.3f > targetFieldOfView) {
				GetComponent<Camera>().fieldOfView -= speed * Time.deltaTime * 4;
			}
			else if (GetComponent<Camera>().fieldOfView +  0.3f < targetFieldOfView) {
				GetComponent<Camera>().fieldOfView += speed * Time.deltaTime  * 4;
			}
			// Rolling stops once targetAngle is within 0.3 of currentAngle.
			if (!(targetAngle < currentAngle + Mathf.Abs(pomerajAngle) && targetAngle > currentAngle - Mathf.Abs(pomerajAngle))) {

			currentAngle += pomerajAngle;
			}

			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, currentAngle);
			GameObject.Find ("Farbanje").GetComponent<Stikerovanje> ().CheckStikerCommandHolderPosition ();
			
			yield return new WaitForEndOfFrame();
		}
		GameObject.Find("femaleHand").GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// Yields every frame until delay seconds of scaled game time have passed.
	/// </summary>
	IEnumerator MyWaitFunction(float delay) {
		float timer = Time.time + delay;
		while(Time.time < timer) {
			yield return null;
		}
	}

	/// <summary>
	/// Turns off the "New8" collider on fingers 1 to 5. SetColiderNokat then turns back on the
	/// chosen one, leaving only that nail clickable.
	/// </summary>
	private void DisableColiderNokti() {
		for (int i = 1; i < 6; i++) {
			GameObject targetObj = Parser.getSakaObject(i);
			targetObj.transform.GetChild(0).FindChild("New8").GetComponent<Collider>().enabled = false;
		}
	}
	
	private void SetColiderNokat( int index ) {
		GameObject targetObj = Parser.getSakaObject(index);
		targetObj.transform.GetChild(0).FindChild("New8").GetComponent<Collider>().enabled = true;
	}
}
