/*
 * Runs a four-step editing flow (skin colour, nail shape, painting, then background and photo)
 * tracked by the static state field, which goes from -1 to 3. Next and Previous hide all
 * navigation buttons, play the current step's panel animation backwards and then move state.
 * AnimacijaZavrsilaNaStart plays the panel for the step now in state forward.
 * AnimacijaZavrsilaNaEnd turns the matching buttons back on. In the painting step, the mode
 * palettes and command holders are chosen through ModeManager.mode, and their visibility is read
 * from localScale.y.
 */
using UnityEngine;
using System.Collections;

public class InterfejsAnimacije : MonoBehaviour {

	/// <summary>
	/// The current step. -1 means nothing is shown yet, and 0 to 3 are the steps. It is static, so
	/// Start resets it on every scene load.
	/// </summary>
	public static int state = -1;
	public GameObject bojaKoze;
	public GameObject oblikNoktaLevi;
	public GameObject oblikNoktaDesni;
	public GameObject interfaceRight;
	public GameObject cetkiceHolder;
	public GameObject paterniHolder;
	public GameObject lakHolder;
	public GameObject cetkicaVisiHolder;
	public GameObject cirkoniHolder;
	public GameObject jewelHolder;
	public GameObject stickeHolder;

	public GameObject mainCamera;
	public GameObject handComand;
	public GameObject copyComand;
	public GameObject changeComand;
	public GameObject photoMeni;
	public GameObject pozePozadine;

	public GameObject previous;
	public GameObject next;
	public GameObject previousMain;
	public GameObject nextMain;

	/// <summary>
	/// Found by name in Start. It is used to switch the LOADING animator flag: 2 on entering the
	/// scene, and 1 before saving or leaving.
	/// </summary>
	private GameObject loadingPaket;

	/// <summary>
	/// True only between AnimFarbanje(true) and DisableEditMode.
	/// </summary>
	public static bool isInEditMode;

	// Use this for initialization
	void Start () {
		state = -1;
		isInEditMode = false;

		// Setting speed 0 at normalizedTime 0 and then playing holds the right interface on its
		// first frame until AnimFarbanje(true) plays it properly.
		interfaceRight.GetComponent<Animation> ()["Interfejs desni se sklanja"].normalizedTime = 0;
		interfaceRight.GetComponent<Animation> ()["Interfejs desni se sklanja"].speed = 0;
		interfaceRight.GetComponent<Animation> ().Play ("Interfejs desni se sklanja");

		GameObject.Find ("LanguageManager").GetComponent<LanguageManager> ().setChangeLanguageSceneFarbanje ();

		// Shows next and hides nextMain, so the screen starts with the in-scene forward button.
		SetNextMeniSave (false);

		loadingPaket = GameObject.Find ("Loading paket").gameObject;
		// Shifts the loading package 56.88 units left along x and keeps y and z.
		loadingPaket.transform.position = new Vector3 (
			loadingPaket.transform.position.x - 56.88f,
			loadingPaket.transform.position.y, 
			loadingPaket.transform.position.z
		);
		loadingPaket.transform.FindChild("LOADING").GetComponent<Animator>().SetInteger("flag", 2);
		loadingPaket.transform.FindChild ("Loading odvojen").GetComponent<Animation>().SetOnStart("Loading vrti dolazi");
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Hides all four navigation buttons while a transition runs. AnimacijaZavrsilaNaEnd shows the
	/// right ones again for the new state.
	/// </summary>
	void DeselectNextPrevios () {
		next.SetActive(false);
		previous.SetActive(false);
		nextMain.SetActive (false);
		previousMain.SetActive (false);
	}

	/// <summary>
	/// Next
	/// </summary>
	public void Next() {

		DeselectNextPrevios ();
		
		// Case -1 is the only case that plays a panel forward here. From 0 to 2, the current panel
		// is reversed and state is raised before its reverse finishes. Case 3 does not change
		// state: it opens the finish popup instead.
		switch (state) {
		case -1:
			AnimBojaKoza(true);
			state++;
			break;		
		case 0: // boja koza
			AnimBojaKoza(false);
			state++;

			break;	
		case  1: // nokti
			AnimOblikNokta(false);
			state++;
			break;	
		case 2: // farbanje
			AnimFarbanje(false);
			// Camera target 7 is set only when leaving painting. Previous from state 3 sets it
			// back to 0.
			GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target = 7;
			state++;
			break;
		case  3: // background i foto
			GameObject.Find ("LanguageManager").GetComponent<LanguageManager> ().SetPopUpText (true);

			GameObject.Find("Popup reset").transform.localPosition = new Vector3 (-167.2771f, 2.136738f, 27.22375f);
			GameObject.Find("Popup reset").GetComponent<Animation>().PlayFromStart("Popup reset");
			SoundManager.PlayPopout();

			// The popup's buttons are renamed from ShapeChange to FinishSave once. On a second
			// press the old names no longer exist, so FindChild would return null and the rename
			// would throw. The check skips that case.
			if (GameObject.Find("Popup reset").transform.FindChild("FinishSaveOK") == null) {
				GameObject.Find("Popup reset").transform.FindChild("ShapeChangeOK").name = "FinishSaveOK";
				GameObject.Find("Popup reset").transform.FindChild("ShapeChangeClose").name = "FinishSaveClose";
			}

			break;	
		}
	}
	
	/// <summary>
	/// Save i share
	/// </summary>
	public void SaveDesign() {
		// The save coroutine is started by name on the SakaBase of the object at index 0, so that
		// component runs it, not this one.
		GameObject sakaObj = Parser.getSakaObject (0);
		sakaObj.GetComponent<SakaBase> ().StartCoroutine ("SaveDesign");
		loadingPaket.transform.FindChild("LOADING")	.GetComponent<Animator>().SetInteger("flag", 1);
	}
	
	public void GotoMainMenu() {
		// LoadMainScena runs one second later. In the meantime the LOADING animator is set to flag
		// 1.
		Invoke ("LoadMainScena", 1.0f);
		loadingPaket.transform.FindChild("LOADING").GetComponent<Animator>().SetInteger("flag", 1);
	}

	/// <summary>
	/// Previous
	/// </summary>
	public void Previous() {

		DeselectNextPrevios ();

		switch (state) {
		case 0: // boja koza
			// Going back from the first step leaves the scene, shows interstitial 2 and sets state
			// to -1.
			Invoke ("LoadMainScena", 1f);
			loadingPaket.transform.FindChild("LOADING").GetComponent<Animator>().SetInteger("flag", 1);
			ZenvirixCMS.Instance.ShowInterstitial (2);
			state--;
			break;	
		case 1: // nokti
			AnimOblikNokta(false);
			state--;
			break;	
		case 2: // farbanje
			// While a copy is active, Previous only closes the copy command and brings the buttons
			// back, so the flow stays in painting. When not zoomed out, the buttons are also just
			// restored. Only a zoomed-out view leaves the painting step.
			if (Interfejs.copyActiveState != -1) {
				GameObject.Find("Interfejs kamera").GetComponent<Interfejs>().HideHolderComandCopy();
				AnimacijaZavrsilaNaEnd();
			} 
			else {
				if (Parser.isZoomOut) {
					AnimFarbanje(false);
					state--;
				} else {
					AnimacijaZavrsilaNaEnd();
				}
			}
			break;
		case 3: // background i foto
			GameObject.Find("Poze i pozadine").GetComponent<AnimPozePozadine>().SetPoza("Poza1");
			// Resets the pose to Poza1, then waits one frame before moving the camera back and
			// reversing the save and share panels.
			StartCoroutine(WaitForPozeAnimator());
			break;	
		}
	}

	/// <summary>
	/// Waits for poze animator.
	/// </summary>
	IEnumerator WaitForPozeAnimator() {
		yield return null;
		GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target = 0;
		AnimSaveShare(false);
		state--;
	}

	/// <summary>
	/// Called on animacija zavrsila event.
	/// </summary>
	public void AnimacijaZavrsilaNaStart() {
		// Skipped while a copy is active, so no step panel comes in over the copy command.
		if (Interfejs.copyActiveState == -1) {
			switch (state) {
			case 0: // boja koza
				AnimBojaKoza(true);
				break;	
			case 1: // nokti
				AnimOblikNokta(true);
				break;	
			case 2: // farbanje
				AnimFarbanje(true);
				break;
			case 3: // background i foto
				AnimSaveShare(true);
				break;
			}
		}
	}

	/// <summary>
	/// Loads the main scena.
	/// </summary>
	void LoadMainScena() {
		Parser.ClearAll ();
		loadingPaket.transform.FindChild ("Loading odvojen").GetComponent<Animation> ().PlayFromStart ("Loading vrti dolazi");
		Application.LoadLevelAsync("Meni scena");
	}

	/// <summary>
	/// Called on animacija zavrsila event.
	/// </summary>
	public void AnimacijaZavrsilaNaEnd() {
		Debug.Log ("state: " + state);
		switch (state) {
		// In the first step, previousMain replaces previous because going back leaves the scene.
		// In the last step, nextMain replaces next.
		case 0: // boja koza
			next.SetActive(true);
			previousMain.SetActive (true);
			break;	
		case 1: // nokti farbanje
		case 2:
			next.SetActive(true);
			previous.SetActive(true);
			break;	
		case 3: // background i foto
			nextMain.SetActive (true);
			previous.SetActive(true);
			break;
		}
	}

	/// <summary>
	/// fromStart true plays the card clip forward from its start. False plays it from its end,
	/// which Next and Previous use to take the card out.
	/// </summary>
	void AnimBojaKoza(bool fromStart) {
		if (fromStart) {
			bojaKoze.GetComponent<Animation>().PlayFromStart("Kartica nokti izlazi");
		} else {
			bojaKoze.GetComponent<Animation>().PlayFromEnd("Kartica nokti izlazi");
		}
	}

	void AnimOblikNokta(bool fromStart) {
		if (fromStart) {
			oblikNoktaLevi.GetComponent<Animation>().PlayFromStart("Kartica nokti izlazi");
			oblikNoktaDesni.GetComponent<Animation>().PlayFromStart("Kartica nokti izlazi");
		} else {
			// Uses the same x and z as the finish popup in Next, but y is 18 units higher
			// (20.136738 against 2.136738).
			GameObject.Find("Popup reset").transform.localPosition = new Vector3 (-167.2771f, 20.136738f, 27.22375f);
			oblikNoktaLevi.GetComponent<Animation>().PlayFromEnd("Kartica nokti izlazi");
			oblikNoktaDesni.GetComponent<Animation>().PlayFromEnd("Kartica nokti izlazi");
		}
	}

	void AnimFarbanje(bool fromStart) {
		if (fromStart) {
			// Restarts the mode manager, plays the right interface, moves the camera to target 2
			// and marks edit mode.
			GameObject.Find("KATEGORIJE").GetComponent<ModeManager>().Restart();
			interfaceRight.GetComponent<Animation> ().PlayFromStart ("Interfejs desni se sklanja");
			mainCamera.GetComponent<AnimationSaka> ().Target = 2;
			isInEditMode = true;
		} else {
			GameObject.Find("Popup reset").transform.localPosition = new Vector3 (-167.2771f, 20.136738f, 27.22375f);
			// Reverses the palette of the active mode. LAKOVI and PATERNS share the brushes,
			// patterns, hanging brush and polish holders. Any other mode string reverses no
			// palette.
			switch (ModeManager.mode) {
			case "CIRKONI":
				cirkoniHolder.GetComponent<AnimPaleteOdlaze>().PlayAnimPaleteOdlaze(false);
				break;
			case "JEWELS":
				jewelHolder.GetComponent<AnimPaleteOdlaze>().PlayAnimPaleteOdlaze(false);
				break;
			case "LAKOVI":
			case "PATERNS":
				cetkiceHolder.GetComponent<AnimCetkiceOdlaze>().PlayAnimCetkiceOdlaze(false);
				paterniHolder.GetComponent<Animation>().PlayFromEnd("Paterni izlaze");
				cetkicaVisiHolder.GetComponent<Animation>().PlayFromEnd("Cetkica koju koristish izlazi");
				lakHolder.GetComponent<Animation>().PlayFromEnd("izalzi lak");
				break;
			case "STICKERS":
				stickeHolder.GetComponent<AnimPaleteOdlaze>().PlayAnimPaleteOdlaze(false);
				break;
			}
			DisableEditMode();
			// A command holder counts as visible when its localScale.y is above 0.5. The hand
			// command and HandRight take priority over the copy command. The change command is
			// checked on its own and is reversed through its parent's animation.
			if (handComand.transform.localScale.y > 0.5f) {
				handComand.GetComponent<AnimHand>().PlayAnimDugmiciOdlaze(false);
				GameObject.Find("HandRight").GetComponent<AnimHand>().PlayAnimDugmiciOdlaze(false);
			} else if (copyComand.transform.localScale.y > 0.5f) {
				copyComand.GetComponent<AnimCopy>().PlayAnimDugmiciOdlaze(false);
			}
			if (changeComand.transform.localScale.y > 0.5f) {
				changeComand.transform.parent.GetComponent<Animation>().PlayFromEnd("Cirkon interfejs izlazi");
			}
		}
	}

	void AnimSaveShare(bool fromStart) {
		if (fromStart) {
			photoMeni.GetComponent<Animation>().PlayFromStart("Izlazi photo dugme");
			pozePozadine.GetComponent<Animation>().PlayFromStart("Izlazi interfejs za background");
		} else {
			photoMeni.GetComponent<Animation>().PlayFromEnd("Izlazi photo dugme");
			pozePozadine.GetComponent<Animation>().PlayFromEnd("Izlazi interfejs za background");
		}
	}

	/// <summary>
	/// Anima promena moda.
	/// </summary>
	public void AnimaPromenaModa() {
		// Changing mode reverses the painting UI the same way leaving the step does.
		AnimFarbanje(false);
	}

	public void ModPaletaZavrsilaAnimacijuPrevNext() {
		// Plays the right interface from its end, the reverse of the forward play in
		// AnimFarbanje(true).
		interfaceRight.GetComponent<Animation>().PlayFromEnd("Interfejs desni se sklanja");
	}

	public void ModZoomOutComand(bool isZoomOut) {
		// Zooming out brings in the copy command and plays the light clip from its end. Zooming in
		// brings in both hand commands and plays the light from its start.
		if (isZoomOut) {
			copyComand.GetComponent<Animation>().PlayFromStart("Edit izlazi");
			GameObject.Find("Directional light").GetComponent<Animation>().PlayFromEnd("svetlo se rotira");
		} else {
			handComand.GetComponent<Animation>().PlayFromStart("Edit izlazi");
			GameObject.Find("HandRight").GetComponent<Animation>().PlayFromStart("Edit izlazi");
			GameObject.Find("Directional light").GetComponent<Animation>().PlayFromStart("svetlo se rotira");
		}
	}

	public void MoveCurrentZoomOutComand() {
		// Same visibility test as in AnimFarbanje, but passing true. If neither command is
		// visible, the zoom-in commands are brought in directly.
		if (handComand.transform.localScale.y > 0.5f) {
			handComand.GetComponent<AnimHand>().PlayAnimDugmiciOdlaze(true);
			GameObject.Find("HandRight").GetComponent<AnimHand>().PlayAnimDugmiciOdlaze(true);
		} else if (copyComand.transform.localScale.y > 0.5f) {
			copyComand.GetComponent<AnimCopy>().PlayAnimDugmiciOdlaze(true);
		} else {
			ModZoomOutComand(false);
		}
	}

	public void ModPaletaZavrsilaAnimacijuChangeMod() {
		// Brings in the palette for the new mode, unless a copy is active. CIRKONI, JEWELS and
		// STICKERS all use the same clip name on their own holders.
		if (Interfejs.copyActiveState == -1) {
			switch (ModeManager.mode) {
			case "CIRKONI":
				cirkoniHolder.GetComponent<Animation>().PlayFromStart("Cirkoni izlaze");
				break;
			case "JEWELS":
				jewelHolder.GetComponent<Animation>().PlayFromStart("Cirkoni izlaze");
				break;
			case "LAKOVI":
			case "PATERNS":
				cetkiceHolder.GetComponent<Animation>().PlayFromStart("Izlaze cetkice");
				paterniHolder.GetComponent<Animation>().PlayFromStart("Paterni izlaze");
				cetkicaVisiHolder.GetComponent<Animation>().PlayFromStart("Cetkica koju koristish izlazi");
				lakHolder.GetComponent<Animation>().PlayFromStart("izalzi lak");
				break;
			case "STICKERS":
				stickeHolder.GetComponent<Animation>().PlayFromStart("Cirkoni izlaze");
				break;
			}
		}
	}

	/// <summary>
	/// Like the reverse branch of AnimFarbanje, but passes true and does not touch edit mode or the
	/// commands. JEWELS also hides the jewel command first.
	/// </summary>
	public void MoveCurrentModPaleta() {
		switch (ModeManager.mode) {
		case "CIRKONI":
			cirkoniHolder.GetComponent<AnimPaleteOdlaze>().PlayAnimPaleteOdlaze(true);
			break;
		case "JEWELS":
			GameObject.Find("Interfejs kamera").GetComponent<Interfejs>().HideHolderJewelComand();
			jewelHolder.GetComponent<AnimPaleteOdlaze>().PlayAnimPaleteOdlaze(true);
			break;
		case "LAKOVI":
		case "PATERNS":
			cetkiceHolder.GetComponent<AnimCetkiceOdlaze>().PlayAnimCetkiceOdlaze(true);
			paterniHolder.GetComponent<Animation>().PlayFromEnd("Paterni izlaze");
			cetkicaVisiHolder.GetComponent<Animation>().PlayFromEnd("Cetkica koju koristish izlazi");
			lakHolder.GetComponent<Animation>().PlayFromEnd("izalzi lak");
			break;
		case "STICKERS":
			stickeHolder.GetComponent<AnimPaleteOdlaze>().PlayAnimPaleteOdlaze(true);
			break;
		}
	}

	void DisableEditMode() {
		// Camera target 0 matches the value set on leaving the last step.
		mainCamera.GetComponent<AnimationSaka>().Target = 0;
		isInEditMode = false;
	}

	/// <summary>
	/// The two back buttons are mutually exclusive: show true enables previousMain and hides
	/// previous.
	/// </summary>
	void SetPreviosMeniSave(bool show) {
		previous.SetActive (!show);
		previousMain.SetActive (show);
	}

	/// <summary>
	/// Same pattern for the forward buttons: show true enables nextMain and hides next.
	/// </summary>
	void SetNextMeniSave(bool show) {
		next.SetActive (!show);
		nextMain.SetActive (show);
	}
}
