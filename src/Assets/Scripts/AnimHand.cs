/*
 * Plays one button's "Edit izlazi" clip in a chain; on the object named Hand it also drives the
 * interface zoom and the Reset button's clip. PlayAnimDugmiciOdlaze raises the static
 * disableZoomIn flag when it starts the clip, and StartEvent lowers it, so other code can tell the
 * clip is running.
 */
using UnityEngine;

public class AnimHand : MonoBehaviour {

	public static bool disableZoomIn=false;

	bool changeMode;
	InterfejsAnimacije interfaceAnimacije;

	void Awake(){
		interfaceAnimacije = GameObject.Find ("Interfejs kamera").GetComponent<InterfejsAnimacije> ();
	}

	public void PlayAnimDugmiciOdlaze(bool isChangeMode){
		Debug.Log ("PlayAnimDugmiciOdlaze _ "+name);
		
		changeMode = isChangeMode;

		this.gameObject.GetComponent<Animation> ().PlayFromEnd("Edit izlazi");

		disableZoomIn = true;

	}

	public void StartEvent(){

		if (this.name == "Hand" && this.gameObject.GetComponent<Animation>() ["Edit izlazi"].speed == -1 && changeMode) {			
						
			interfaceAnimacije.ModZoomOutComand(true);
		}

		Debug.Log ("END-PlayAnimDugmiciOdlaze _ "+name);
		disableZoomIn = false;
	}

	public void EndEvent(){
		// Only the object named Hand continues the chain, to the object named Reset, in the same
		// direction as its own clip.
		if (this.name == "Hand") {
			if (this.gameObject.GetComponent<Animation>()["Edit izlazi"].speed == 1) {

				GameObject.Find("Reset").GetComponent<Animation>().PlayFromStart("Edit izlazi");


			} else if (this.gameObject.GetComponent<Animation>()["Edit izlazi"].speed == -1) {

				GameObject.Find("Reset").GetComponent<Animation>().PlayFromEnd ("Edit izlazi");
				
			}
		}
	}

}
