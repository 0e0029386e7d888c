/*
 * Chains the spinner clips. When EndEvent runs while "Loading vrti dolazi" plays forward, it
 * starts the "Loading vrti" clip on the same object.
 */
using UnityEngine;

public class AnimLoadingCircle : MonoBehaviour {

	InterfejsAnimacije interfaceAnimacije;

	void Awake() 
	{
		interfaceAnimacije = GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>();
	}

	public void StartEvent()
	{
	}

	public void EndEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["Loading vrti dolazi"].speed == 1)
		{
			this.gameObject.GetComponent<Animation>().PlayFromStart("Loading vrti");
		}
	}
}
