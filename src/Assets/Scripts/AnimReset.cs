/*
 * When its "Edit izlazi" clip ends, starts the same clip on a sibling named Undo in the same
 * direction: speed 1 plays from the start, and -1 plays from the end.
 */
using UnityEngine;

public class AnimReset : MonoBehaviour {
	InterfejsAnimacije interfaceAnimacije;
	
	void Awake(){
		interfaceAnimacije = GameObject.Find ("Interfejs kamera").GetComponent<InterfejsAnimacije> ();
	}
	
	public void StartEvent(){
		
		if (this.gameObject.GetComponent<Animation>() ["Edit izlazi"].speed == -1) {
			
		}
	}
	
	public void EndEvent(){
		// Does nothing when the parent has no Undo child.
		if (transform.parent.FindChild("Undo")!=null) {
			if (this.gameObject.GetComponent<Animation>()["Edit izlazi"].speed == 1) {
				
				transform.parent.FindChild("Undo").GetComponent<Animation>().PlayFromStart("Edit izlazi");
				
				
			} else if (this.gameObject.GetComponent<Animation>()["Edit izlazi"].speed == -1) {
				
				transform.parent.FindChild("Undo").GetComponent<Animation>().PlayFromEnd ("Edit izlazi");
				
			}
		}
	}
}
