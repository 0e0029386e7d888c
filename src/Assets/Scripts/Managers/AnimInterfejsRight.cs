/*
 * Passes the "Interfejs desni se sklanja" clip on to InterfejsAnimacije. At speed -1 StartEvent
 * calls AnimacijaZavrsilaNaStart. At speed 1 EndEvent calls AnimacijaZavrsilaNaEnd and then
 * ModPaletaZavrsilaAnimacijuChangeMod.
 */
using UnityEngine;

public class AnimInterfejsRight : MonoBehaviour {
	
	InterfejsAnimacije interfaceAnimacije;
	
	void Awake() 
	{
		interfaceAnimacije = GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>();
	}
	
	public void StartEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["Interfejs desni se sklanja"].speed == -1)
		{
			interfaceAnimacije.AnimacijaZavrsilaNaStart();
		}
	}
	
	public void EndEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["Interfejs desni se sklanja"].speed == 1)
		{
			interfaceAnimacije.AnimacijaZavrsilaNaEnd();
			interfaceAnimacije.ModPaletaZavrsilaAnimacijuChangeMod();
		}
	}
}
