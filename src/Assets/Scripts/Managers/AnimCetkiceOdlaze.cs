/*
 * Plays "Odlaze cetkice" and reports to InterfejsAnimacije after a forward run. The flag saved by
 * PlayAnimCetkiceOdlaze decides whether ModPaletaZavrsilaAnimacijuChangeMod or
 * ModPaletaZavrsilaAnimacijuPrevNext is called.
 */
using UnityEngine;

public class AnimCetkiceOdlaze : MonoBehaviour {

	InterfejsAnimacije interfaceAnimacije;
	bool changeMode;


	void Awake() 
	{
		interfaceAnimacije = GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>();
	}

	public void PlayAnimCetkiceOdlaze(bool isChangeMode)
	{
		changeMode = isChangeMode;
		this.gameObject.GetComponent<Animation>().PlayFromStart("Odlaze cetkice");
	}

	public void EndEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["Odlaze cetkice"].speed == 1)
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
