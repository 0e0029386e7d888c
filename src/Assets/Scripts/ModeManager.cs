/*
 * Switches the decorating mode shown in the interface between LAKOVI, CIRKONI, JEWELS and
 * STICKERS. A tap on one of the four mode labels clears the Farbanje and Stikerovanje edit flags
 * and sets the flag that matches the new mode. If the mode changes, the old mode's category clip
 * is played from its end, the new mode is stored in the static mode field, and
 * listCurrentModeItems is reloaded from Parser. EndEvent then starts the new mode's clip once that
 * reversed clip finishes, so the old panel leaves before the new one enters.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModeManager : MonoBehaviour {

	Camera kamera;
	/// <summary>
	/// Static, so the current mode is shared by every instance and readable from other classes;
	/// Restart returns it to LAKOVI.
	/// </summary>
	static public string mode = "LAKOVI";
	string lastCategory = "null";
	GameObject clickedOn;
	InterfejsAnimacije interfaceAnimacije;
	public static List<object> listCurrentModeItems;
	
	void Awake()
	{
		kamera = GameObject.Find ("Interfejs kamera").GetComponent<Camera> ();
		interfaceAnimacije = GameObject.Find ("Interfejs kamera").GetComponent<InterfejsAnimacije> ();
	}
	
	public void SetListCurrentModeItems(string cat){
		listCurrentModeItems = Parser.GetCategoryShop(cat);
		Debug.Log ("LakItems " + cat +".conut = "+listCurrentModeItems.Count);
	}
	
	void Start ()
	{	
		Parser.SetFirstItemsFromDictionary ();	
		// Parser's items are set up first, before the first category list is read from it.
		SetListCurrentModeItems (mode);	
		GetComponent<Animation>().PlayFromStart("Polisher kategorija");       
	}
	
	public void Restart()
	{
		// Does nothing when already in LAKOVI; otherwise the current clip leaves in reverse,
		// EndEvent brings in the polish category, and only painting is left enabled.
		if (mode != "LAKOVI") 
		{
			GetComponent<Animation> ().PlayFromEnd (getAnimationName (mode));
			mode = "LAKOVI";
			SetListCurrentModeItems (mode);
			DisableAllFlagsForEdit ();
			Farbanje.isInFarbanjeMode = true;
		}
	}
	
	void Update () {
		// While the shop's scroll mask is active, all mode input is ignored, including the
		// mouse-down that would set clickedOn.
		if(GameObject.Find("Ceo SHOP").GetComponent<AnimCeoShop>().maskaScroll.activeSelf)
		{
			return;
		}
		if(Input.GetMouseButtonDown(0))
		{
			clickedOn = RaycastFunction(Input.mousePosition);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			GameObject mouseUp = RaycastFunction(Input.mousePosition);
			// A tap needs mouse-down and mouse-up on the same layer-11 object while
			// InterfejsAnimacije.state is 2.
			if( mouseUp != null  && clickedOn != null && mouseUp == clickedOn && InterfejsAnimacije.state==2 )
			{
				if(mouseUp.name == "Tekst cirkoni" || mouseUp.name == "Tekst nakit" ||
					mouseUp.name == "Tekst lakovi" || mouseUp.name == "Tekst stikeri")
				{
					SoundManager.PlayClick();
					
					Parser.ShowAd = Parser.ShowAd+1;
					GameObject.Find("Interfejs kamera").GetComponent<Interfejs>().HideUndoButton();
					string setMode = "null";
					// Both flags are cleared first, so only the chosen mode's flag ends up set;
					// JEWELS sets neither and sets AnimationSaka.Target to 0 instead. This runs
					// even when the tapped mode is already current.
					DisableAllFlagsForEdit();
					switch(mouseUp.name)
					{
						case "Tekst cirkoni":
							setMode = "CIRKONI";
							Stikerovanje.isInStikerovanjeMode = true;
							break;
						case "Tekst nakit":
							setMode = "JEWELS";
							GameObject.Find ("Main Camera").GetComponent<AnimationSaka> ().Target = 0;
							break;
						case "Tekst lakovi":
							Farbanje.isInFarbanjeMode = true;
							setMode = "LAKOVI";
							break;
						case "Tekst stikeri":
							setMode = "STICKERS";
							Stikerovanje.isInStikerovanjeMode = true;
							break;
					}
					if(setMode != mode)
					{
						
						interfaceAnimacije.MoveCurrentModPaleta();
						GetComponent<Animation>().PlayFromEnd(getAnimationName(mode));
						mode = setMode;
						
						SetListCurrentModeItems(mode);
						
						GameObject change = GameObject.Find("Change");
						// When the Change object is scaled past 0.5 on y, its parent's "Cirkon
						// interfejs izlazi" clip is played from the end.
						if(change.transform.localScale.y > 0.5f)
						{
							change.transform.parent.GetComponent<Animation>().PlayFromEnd("Cirkon interfejs izlazi");
						}
					}
				}
			}
		}
	}
	
	string getAnimationName(string tMode)
	{
		string animationName = "null";
		switch(tMode)
		{
			case "CIRKONI":
				animationName = "Cirkon kategorija";
				break;
			case  "JEWELS":
				animationName = "jewels kategorija";
				break;
			case  "LAKOVI":
			// PATERNS shares the polish clip; a mode not listed yields "null".
			case  "PATERNS":
				animationName = "Polisher kategorija";
				break;
			case  "STICKERS":
				animationName = "Sticker kategorija";
				break;
		}
		return animationName;
	}
	
	void EndEvent(string clipName)
	{
		// Reacts only when the finished clip ran at speed -1, meaning an old mode's clip leaving;
		// mode already holds the new value by then, so that mode's clip is started forward.
		if (gameObject.GetComponent<Animation> () [clipName].speed == -1)
		{
			GetComponent<Animation> ().PlayFromStart (getAnimationName(mode));
		}
	}
	
	GameObject RaycastFunction(Vector3 vector)
	{
		// Only layer 11 colliders within 500 units of the interface camera count.
		int layerMask=1 << 11;
		
		Ray ray = kamera.ScreenPointToRay(vector);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 500, layerMask ))
		{
			return hit.collider.gameObject;
		}
		return null;
	}
	
	void DisableAllFlagsForEdit()
	{
		Farbanje.isInFarbanjeMode = false;
		Stikerovanje.isInStikerovanjeMode = false;
	}
}
