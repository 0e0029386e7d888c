/*
 * Saves a mode-change flag and plays "Kartica nokti izlazi" through PlayFromEnd. A StartEvent at
 * speed -1 with the flag set then calls ModZoomOutComand(true) on InterfejsAnimacije.
 */
using UnityEngine;

public class AnimSingleNokatComand : MonoBehaviour {

	InterfejsAnimacije interfaceAnimacije;
	bool changeMode;
	
	void Awake() 
	{
		interfaceAnimacije = GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>();
	}
	
	public void PlayAnimDugmiciOdlaze(bool isChangeMode)
	{
		changeMode = isChangeMode;
		this.gameObject.GetComponent<Animation>().PlayFromEnd("Kartica nokti izlazi");
	}
	
	public void StartEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["Kartica nokti izlazi"].speed == -1)
		{
			if (changeMode)
			{
			interfaceAnimacije.ModZoomOutComand(true);
			}
		}
	}
	
	public void EndEvent()
	{
	}
}
