/*
 * Last link of the "Edit izlazi" button chain: its handlers read the clip's speed but start no
 * further animation.
 */
using UnityEngine;

public class AnimResetAll : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void StartEvent(){
		
		if (this.gameObject.GetComponent<Animation>() ["Edit izlazi"].speed == -1) {
			
		}
	}
	
	public void EndEvent(){
		if (this.gameObject.GetComponent<Animation>()["Edit izlazi"].speed == 1) {
			
			
		}
	}
}
