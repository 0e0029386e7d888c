using UnityEngine;

public class AnimLoadingIntro : MonoBehaviour {

	public void EndEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["Intro privanex"].speed == 1)
		{
			AnimationExtensions.PlayFromEnd(GameObject.Find("Holder lakova meni").GetComponent<Animation>(),"Lak iz menija nestaje");
			Invoke("WaitForIdle",0.5f);
		}
	}

	void WaitForIdle()
	{
		AnimationExtensions.PlayFromEnd(GameObject.Find("Holder lakova meni").GetComponent<Animation>(),"Lakovi meni idle");
	}
}
