/*
 * Plays "Cirkoni odlaze" and saves whether it belongs to a mode change. After a forward run,
 * EndEvent calls ModPaletaZavrsilaAnimacijuChangeMod if the flag is set, otherwise
 * ModPaletaZavrsilaAnimacijuPrevNext.
 */
using UnityEngine;

public class AnimPaleteOdlaze : MonoBehaviour {

	InterfejsAnimacije interfaceAnimacije;
	bool changeMode;

	void Awake() 
	{
		interfaceAnimacije = GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>();
	}
	
	public void PlayAnimPaleteOdlaze(bool isChangeMode)
	{
		changeMode = isChangeMode;
		this.gameObject.GetComponent<Animation>().PlayFromStart("Cirkoni odlaze");
	}

	public void EndEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["Cirkoni odlaze"].speed == 1)
		{
			if (changeMode)
			{
				interfaceAnimacije.ModPaletaZavrsilaAnimacijuChangeMod();
			}
			else
			{
				interfaceAnimacije.ModPaletaZavrsilaAnimacijuPrevNext();
			}
		}
	}
}
