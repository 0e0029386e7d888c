/*
 * Fires a camera flash: opaliBlic plays the shutter sound, sets the Animator's Start flag and
 * starts the interface's SetScreenShootShare coroutine; startBlic clears the flag.
 */
using UnityEngine;

public class Blic : MonoBehaviour {
	
	Animator animator;
	
	// Use this for initialization
	void Start () {
		animator =gameObject.GetComponent<Animator>();
	}
	public void opaliBlic(){
		SoundManager.PlayShutter();
		animator.SetBool("Start", true);
		GameObject.Find("Interfejs kamera").GetComponent<Interfejs>().StartCoroutine("SetScreenShootShare");
		
	}
	
	public void startBlic(){
		
		animator.SetBool("Start", false);
		
	}
}
