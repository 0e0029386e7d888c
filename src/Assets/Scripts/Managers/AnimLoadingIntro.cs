/*
 * When EndEvent runs on a forward "Intro privanex", it plays "Lak iz menija nestaje" on "Holder
 * lakova meni", then "Lakovi meni idle" 0.5 s later.
 */
using UnityEngine;

public class AnimLoadingIntro : MonoBehaviour {

	public void EndEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["Intro privanex"].speed == 1)
		{
			GameObject.Find("Holder lakova meni").GetComponent<Animation>().PlayFromEnd("Lak iz menija nestaje");
			Invoke("WaitForIdle",0.5f);
		}
	}

	void WaitForIdle()
	{
		GameObject.Find("Holder lakova meni").GetComponent<Animation>().PlayFromEnd("Lakovi meni idle");
	}
}
