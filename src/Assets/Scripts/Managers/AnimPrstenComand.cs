using UnityEngine;

public class AnimPrstenComand : MonoBehaviour {


	public void EndEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["Bira prst"].speed == 1)
		{
			AnimationExtensions.PlayFromStart(this.gameObject.GetComponent<Animation>(),"bira prst idle");
		}
	}
}
