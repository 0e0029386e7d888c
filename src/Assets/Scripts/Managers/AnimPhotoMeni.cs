/*
 * Reports on the "Izlazi photo dugme" clip to InterfejsAnimacije. StartEvent calls
 * AnimacijaZavrsilaNaStart only at speed -1, and EndEvent calls AnimacijaZavrsilaNaEnd only at
 * speed 1.
 */
using UnityEngine;

public class AnimPhotoMeni : MonoBehaviour {

	InterfejsAnimacije interfaceAnimacije;

	void Awake() 
	{
		interfaceAnimacije = GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>();
	}
	
	public void StartEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["Izlazi photo dugme"].speed == -1)
		{
			interfaceAnimacije.AnimacijaZavrsilaNaStart();
		}
	}
	
	public void EndEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["Izlazi photo dugme"].speed == 1)
		{
			interfaceAnimacije.AnimacijaZavrsilaNaEnd();
		}
	}

}
