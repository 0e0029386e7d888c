/*
 * Passes the direction of this button's "Edit izlazi" clip to its sibling ResetAll when the clip
 * ends: speed 1 starts the sibling from its start, and speed -1 starts it from its end.
 */
using UnityEngine;

public class AnimPreview : MonoBehaviour {
	
	InterfejsAnimacije interfaceAnimacije;
	
	void Awake(){
		interfaceAnimacije = GameObject.Find ("Interfejs kamera").GetComponent<InterfejsAnimacije> ();
	}
	
	public void StartEvent(){
		
		if (this.gameObject.GetComponent<Animation>() ["Edit izlazi"].speed == -1) {
			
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
