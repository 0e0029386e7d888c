/*
 * Runs one link in a chain of "Edit izlazi" button animations. PlayAnimDugmiciOdlaze stores the
 * change-mode flag and starts the clip with PlayFromEnd. StartEvent may zoom the interface out,
 * and EndEvent passes the clip's direction on to the sibling ResetAll.
 */
using UnityEngine;

public class AnimCopy : MonoBehaviour {

	bool changeMode;
	InterfejsAnimacije interfaceAnimacije;

	void Awake(){
		interfaceAnimacije = GameObject.Find ("Interfejs kamera").GetComponent<InterfejsAnimacije> ();
	}

	public void PlayAnimDugmiciOdlaze(bool isChangeMode){
		changeMode = isChangeMode;

		this.gameObject.GetComponent<Animation> ().PlayFromEnd("Edit izlazi");
	}

	public void StartEvent(){
		
		// Zooms out, passing false, only when the clip runs in reverse (speed -1) and change mode
		// was requested.
		if (this.gameObject.GetComponent<Animation>() ["Edit izlazi"].speed == -1 && changeMode) {			
			
			interfaceAnimacije.ModZoomOutComand(false);
		}
	}

	public void EndEvent(){
		if (this.gameObject.GetComponent<Animation>()["Edit izlazi"].speed == 1) {

			transform.parent.FindChild("ResetAll").GetComponent<Animation>().PlayFromStart("Edit izlazi");


		} else if (this.gameObject.GetComponent<Animation>()["Edit izlazi"].speed == -1) {

			transform.parent.FindChild("ResetAll").GetComponent<Animation>().PlayFromEnd ("Edit izlazi");
			
		}
	}

}
