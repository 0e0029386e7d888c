/*
 * When EndEvent runs while "Bira prst" plays forward, it starts the "bira prst idle" clip.
 */
using UnityEngine;

public class AnimPrstenComand : MonoBehaviour {


	public void EndEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["Bira prst"].speed == 1)
		{
			this.gameObject.GetComponent<Animation>().PlayFromStart("bira prst idle");
		}
	}
}
