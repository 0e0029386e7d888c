/*
 * Drives a vertically scrolling list of saved items made of four rows, LOAD_red_0 to LOAD_red_3,
 * each frozen at its own point of the same "Load scroll" clip with speed 0. OpenCategory fills the
 * rows from Parser.listSaveItem and calls setStartPosition to spread them 55 frames apart over the
 * 220-frame cycle. Update turns mouse drags into a shared force value and passes that force to
 * every row each frame. It damps the force and, once the force fades after release, calls Snap to
 * line the nearest row up on frame 90. A tap on a card instead snaps that card's row and forwards
 * the click to its LoadItem.
 */
using UnityEngine;
using System.Collections;

public class LoadKarticeManager : MonoBehaviour {
	
	public GameObject kamera;
	float aspectRatio;
	public bool isBackward;
	float force;
	public int countKartice = 200;
	public int thumbCount = 2;
	public float speed = 10;
	
	
	/// <summary>
	/// Clip length in frames, used to turn frame numbers into normalizedTime and back; snapToFrame
	/// is the frame a row is pulled to when scrolling stops, 90/220 ≈ 0.409 as normalizedTime.
	/// </summary>
	float frameCount = 220;
	float snapToFrame = 90;
	float StartY;
	float EndY;
	
	string karticaScrol = "Load scroll";
	
	void Awake() {
		myOldPosition = transform.localPosition;
	}
	
	public void OpenCategory() {
		
		Debug.Log ("Parser.listSaveItem = " + Parser.listSaveItem.Count);
		// With no saved items nothing happens: the rows, camera animations and row positions are
		// left as they were.
		if (Parser.listSaveItem != null && Parser.listSaveItem.Count != 0)
		{
			SetKartice ();
			GameObject.Find ("Main Camera").GetComponent<Animation> ().PlayFromStart ("Meni ide ka load");
			kamera.GetComponent<Animation> ().PlayFromStart ("Meni ide ka load interfejs");
			
			// Ceiling division of the item count by thumbCount: 5 items with thumbCount 2 give 5/2
			// = 2, plus 1 for the remainder, so 3.
			countKartice = Parser.listSaveItem.Count / thumbCount + (Parser.listSaveItem.Count % thumbCount == 0 ? 0 : 1);
			
			transform.FindChild ("LOAD_red_0").GetComponent<LoadKartica> ().StartCoroutine ("SetStartNum", 0.1f);
			transform.FindChild ("LOAD_red_1").GetComponent<LoadKartica> ().StartCoroutine ("SetStartNum", 0.1f);
			transform.FindChild ("LOAD_red_2").GetComponent<LoadKartica> ().StartCoroutine ("SetStartNum", 0.1f);
			transform.FindChild ("LOAD_red_3").GetComponent<LoadKartica> ().StartCoroutine ("SetStartNum", 0.1f);
			
			setStartPosition();
		}
	}
	
	public void ClearKartice()
	{
		transform.FindChild ("LOAD_red_0").GetComponent<LoadKartica> ().ClearThumb ();
		transform.FindChild ("LOAD_red_1").GetComponent<LoadKartica> ().ClearThumb ();
		transform.FindChild ("LOAD_red_2").GetComponent<LoadKartica> ().ClearThumb ();
		transform.FindChild ("LOAD_red_3").GetComponent<LoadKartica> ().ClearThumb ();
	}
	
	void SetKartice()
	{
		transform.FindChild ("LOAD_red_0").GetComponent<LoadKartica> ().SetThumb ();
		transform.FindChild ("LOAD_red_1").GetComponent<LoadKartica> ().SetThumb ();
		transform.FindChild ("LOAD_red_2").GetComponent<LoadKartica> ().SetThumb ();
		transform.FindChild ("LOAD_red_3").GetComponent<LoadKartica> ().SetThumb ();
	}
	
	public void Restart() {
		// Clears the drag state and pending force so the next Update neither keeps scrolling nor
		// snaps, then resets each row.
		isScrollMode=false;
		clickedOn=null;
		force=0;
		transform.FindChild ("LOAD_red_0").GetComponent<LoadKartica> ().Restart ();
		transform.FindChild ("LOAD_red_1").GetComponent<LoadKartica> ().Restart ();
		transform.FindChild ("LOAD_red_2").GetComponent<LoadKartica> ().Restart ();
		transform.FindChild ("LOAD_red_3").GetComponent<LoadKartica> ().Restart ();
	}
	
	public void SetLanguage()
	{
		transform.FindChild ("LOAD_red_0").GetComponent<LoadKartica> ().SetLanguage();
		transform.FindChild ("LOAD_red_1").GetComponent<LoadKartica> ().SetLanguage();
		transform.FindChild ("LOAD_red_2").GetComponent<LoadKartica> ().SetLanguage();
		transform.FindChild ("LOAD_red_3").GetComponent<LoadKartica> ().SetLanguage();
	}
	
	public void StopOpenCategory()
	{
		StopCoroutine ("OpenCategory");
	}
	
	IEnumerator ForceScroll()
	{
		yield return null;
		force -= 0.6f;
	}
	
	// Use this for initialization
	void Start () {
		// Pixels per world unit of the orthographic interface camera: screen height divided by the
		// visible world height, which is twice orthographicSize.
		aspectRatio = Screen.height / (kamera.GetComponent<Camera> ().orthographicSize * 2);
	}
	
	public void setStartPosition()
	{
		// Rows sit at frames 0, 55, 110 and 165 of 220, a quarter cycle apart; later scrolling
		// moves all four by the same offset, so that spacing is kept.
		transform.FindChild ("LOAD_red_0").GetComponent<Animation> ()[karticaScrol].normalizedTime = 0/frameCount;
		transform.FindChild ("LOAD_red_0").GetComponent<Animation> ()[karticaScrol].speed = 0;
		transform.FindChild ("LOAD_red_0").GetComponent<Animation> ().Play (karticaScrol);
		
		transform.FindChild ("LOAD_red_1").GetComponent<Animation> ()[karticaScrol].normalizedTime = 55/frameCount;
		transform.FindChild ("LOAD_red_1").GetComponent<Animation> ()[karticaScrol].speed = 0;
		transform.FindChild ("LOAD_red_1").GetComponent<Animation> ().Play (karticaScrol);
		
		transform.FindChild ("LOAD_red_2").GetComponent<Animation> ()[karticaScrol].normalizedTime = 110/frameCount;
		transform.FindChild ("LOAD_red_2").GetComponent<Animation> ()[karticaScrol].speed = 0;
		transform.FindChild ("LOAD_red_2").GetComponent<Animation> ().Play (karticaScrol);
		
		transform.FindChild ("LOAD_red_3").GetComponent<Animation> ()[karticaScrol].normalizedTime = 165/frameCount;
		transform.FindChild ("LOAD_red_3").GetComponent<Animation> ()[karticaScrol].speed = 0;
		transform.FindChild ("LOAD_red_3").GetComponent<Animation> ().Play (karticaScrol);
	}
	
	/// <summary>
	/// Object hit at mouse-down; a tap counts only if mouse-up hits the same object. isScrollMode
	/// tells whether the current press is a drag rather than a tap.
	/// </summary>
	GameObject clickedOn;
	bool isScrollMode;
	Vector3 myOldPosition;
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			clickedOn = RaycastFunction(Input.mousePosition);
			if(clickedOn!=null)
			{
				
				// Presses on the two cards, the delete button and the two button textures start as
				// taps; anything else, including empty space, starts as a drag at once.
				if(clickedOn.name == "KARTICA LOAD 0" || clickedOn.name == "KARTICA LOAD 1"  || 
					clickedOn.name == "Delete"        || clickedOn.name == "Textura Dugmici_11" || clickedOn.name == "Textura Dugmici_12")
				{
					isScrollMode = false;
				}
				else isScrollMode = true;
			}
			else
			{
				isScrollMode=true;
			}
			// Both ends of the drag start at the press point, so the first held frame adds no
			// force.
			StartY=EndY=Input.mousePosition.y;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			GameObject mouseUp = RaycastFunction(Input.mousePosition);
			
			if(!isScrollMode && mouseUp==clickedOn ){
				if( clickedOn.name == "KARTICA LOAD 0" || clickedOn.name == "KARTICA LOAD 1"  )
				{
					// The tapped card's parent is its row, so that row is snapped to frame 90
					// before the item handles the click.
					SnapToMode(clickedOn.transform.parent.name);
					clickedOn.GetComponent<LoadItem>().clikOnMe();
				}
				else
				{
					Debug.Log (" clickOther = "+clickedOn.name);
				
				}
			}
		}
		
		
		// Presses that began on nothing or on DugmeBack0 add no force, so they never scroll the
		// list.
		if(Input.GetMouseButton(0) && clickedOn!=null && clickedOn.name != "DugmeBack0")
		{
			// World y of the screen's bottom edge; subtracting it from ScreenToWorldPoint of a
			// pixel delta turns that delta into a world distance.
			float zero = kamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0,0,0)).y;
			if(!isScrollMode){
				
				
				// A tap becomes a drag once the pointer has moved more than 20% of the pressed
				// collider's world height; StartY is not updated before that, so the distance is
				// measured from the press point.
				if(
					Mathf.Abs(kamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, Input.mousePosition.y - StartY,0)).y - zero)
					>
					0.2 * clickedOn.GetComponent<Collider>().bounds.size.y
				) {
					
					isScrollMode = true;
				}
			}
			else {
				
				EndY = Input.mousePosition.y;
				// The world drag distance since last frame, scaled by deltaTime and speed, is
				// added to force; dragging down (StartY greater than EndY) gives positive force.
				force += (kamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0,StartY - EndY,0)).y - zero)*Time.deltaTime* speed;
				
				StartY=EndY;
			}
		}
		
		// A force no larger than 0.00001 in size is zeroed, which stops all row movement until the
		// next drag.
		if(Mathf.Abs(force) > 0.00001f)
		{
			if(force>0)
			{
				isBackward = true;
			}
			else
			{
				isBackward = false;
			}
			    
			// Once the button is up and the force has decayed below 0.1, the rows snap and no
			// further scrolling is applied this frame.
			if( !Input.GetMouseButton(0) && Mathf.Abs(force)<0.1f)
			{
				Snap ();
				return;
			}
			// All four rows receive the same negated force, frameCount and their own LoadKartica,
			// so they stay in step.
			StartCoroutine (transform.FindChild ("LOAD_red_0").GetComponent<Animation> ().PlayFrame(karticaScrol, -force * 1, frameCount, transform.FindChild ("LOAD_red_0").GetComponent<LoadKartica> ()));
			StartCoroutine (transform.FindChild ("LOAD_red_1").GetComponent<Animation> ().PlayFrame(karticaScrol, -force * 1, frameCount,transform.FindChild ("LOAD_red_1").GetComponent<LoadKartica> ()));
			StartCoroutine (transform.FindChild ("LOAD_red_2").GetComponent<Animation> ().PlayFrame(karticaScrol, -force * 1, frameCount,transform.FindChild ("LOAD_red_2").GetComponent<LoadKartica> ()));
			StartCoroutine (transform.FindChild ("LOAD_red_3").GetComponent<Animation> ().PlayFrame(karticaScrol, -force * 1, frameCount,transform.FindChild ("LOAD_red_3").GetComponent<LoadKartica> ()));
		    
			// Damping is stronger while held (8% per frame) than after release (2% per frame), so
			// a flick keeps coasting: a force of 1.0 after release drops below the 0.1 snap limit
			// after about 114 frames, since 0.98^114 ≈ 0.1.
			if(Input.GetMouseButton(0)){
				force = force*0.92f;
			}else {
				force = force*0.98f;
			}
		}
		else
		{
			force = 0;
		}
	}
	
	GameObject RaycastFunction(Vector3 vector)
	{
		// Only layer 0 colliders within 500 units of the interface camera count; the nearest one's
		// object is returned, or null.
		int maskLoad=1 << 0;
		
		Ray ray = kamera.GetComponent<Camera>().ScreenPointToRay(vector);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 500, maskLoad ))
		{
			return hit.collider.gameObject;
		}
		return null;
	}
	
	void Snap()
	{
		// Picks the row whose normalizedTime is nearest to snapToFrame, where a tie keeps the
		// earlier row, and moves every row by the same offset so that row lands on it. Example: a
		// row at 0.3 (frame 66) is 0.109 short of 0.409; negated and times 220 that is about 24
		// frames forward, and Mathf.Floor rounds down to whole frames.
		float numFrameBack = snapToFrame / frameCount;
		
		force = 0;
		float najmanjiPomeraj = (transform.FindChild ("LOAD_red_0").GetComponent<Animation> ()[karticaScrol].normalizedTime - numFrameBack);
		
		if(Mathf.Abs(najmanjiPomeraj) > Mathf.Abs(transform.FindChild ("LOAD_red_1").GetComponent<Animation> ()[karticaScrol].normalizedTime - numFrameBack))
			najmanjiPomeraj = (transform.FindChild ("LOAD_red_1").GetComponent<Animation> ()[karticaScrol].normalizedTime - numFrameBack);
		
		if(Mathf.Abs(najmanjiPomeraj) > Mathf.Abs(transform.FindChild ("LOAD_red_2").GetComponent<Animation> ()[karticaScrol].normalizedTime - numFrameBack))
			najmanjiPomeraj = (transform.FindChild ("LOAD_red_2").GetComponent<Animation> ()[karticaScrol].normalizedTime - numFrameBack);
		
		if(Mathf.Abs(najmanjiPomeraj) > Mathf.Abs(transform.FindChild ("LOAD_red_3").GetComponent<Animation> ()[karticaScrol].normalizedTime - numFrameBack))
			najmanjiPomeraj = (transform.FindChild ("LOAD_red_3").GetComponent<Animation> ()[karticaScrol].normalizedTime - numFrameBack);
			
		najmanjiPomeraj*=(-1);
		
		StartCoroutine( transform.FindChild ("LOAD_red_0").GetComponent<Animation> ().Play(karticaScrol, Mathf.Floor( najmanjiPomeraj*frameCount ), frameCount, false
		    	));
		StartCoroutine( transform.FindChild ("LOAD_red_1").GetComponent<Animation> ().Play(karticaScrol, Mathf.Floor( najmanjiPomeraj*frameCount ), frameCount, false
		        	));
		StartCoroutine( transform.FindChild ("LOAD_red_2").GetComponent<Animation> ().Play(karticaScrol, Mathf.Floor( najmanjiPomeraj*frameCount ), frameCount, false
		        	));
		StartCoroutine( transform.FindChild ("LOAD_red_3").GetComponent<Animation> ().Play(karticaScrol, Mathf.Floor( najmanjiPomeraj*frameCount ), frameCount, false
		      	));
	}
	
	void SnapToMode(string mode)
	{
		float numFrameBack = snapToFrame / frameCount;
		
		force = 0;
			
		// Same offset rule as Snap, but measured from the named row only, so the tapped row is
		// brought to frame 90 wherever the other rows are.
		float najmanjiPomeraj = (transform.FindChild (mode).GetComponent<Animation> ()[karticaScrol].normalizedTime - numFrameBack);
			
		najmanjiPomeraj*=(-1);
			
		StartCoroutine( transform.FindChild ("LOAD_red_0").GetComponent<Animation> ().Play(karticaScrol, Mathf.Floor( najmanjiPomeraj*frameCount ), frameCount, false
		    	));
		StartCoroutine( transform.FindChild ("LOAD_red_1").GetComponent<Animation> ().Play(karticaScrol, Mathf.Floor( najmanjiPomeraj*frameCount ), frameCount, false
		        	));
		StartCoroutine( transform.FindChild ("LOAD_red_2").GetComponent<Animation> ().Play(karticaScrol, Mathf.Floor( najmanjiPomeraj*frameCount ), frameCount, false
		        	));
		StartCoroutine( transform.FindChild ("LOAD_red_3").GetComponent<Animation> ().Play(karticaScrol, Mathf.Floor( najmanjiPomeraj*frameCount ), frameCount, false
		      	));
	}
}
