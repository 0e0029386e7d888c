/*
 * EndEvent sets the Animator's "Flag" parameter to zero and moves the object to a fixed local
 * position.
 */
using UnityEngine;

public class AnimPhotoModeShare : MonoBehaviour {

	public void EndEvent()
	{
		this.gameObject.GetComponent<Animator>().SetInteger("Flag",0);
		this.transform.localPosition = new Vector3(-166.6672f,27.7056f,8.738018f);
	}
}
