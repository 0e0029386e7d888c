/*
 * Passes the ends of "Kartica nokti izlazi" on to InterfejsAnimacije. StartEvent acts only when
 * the clip runs backwards (speed -1), and EndEvent only when it runs forward (speed 1).
 */
using UnityEngine;

public class AnimBojaKoze : MonoBehaviour {

	InterfejsAnimacije interfaceAnimacije;

	void Awake() 
	{
		interfaceAnimacije = GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>();
	}

	public void StartEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["Kartica nokti izlazi"].speed == -1)
		{
			interfaceAnimacije.AnimacijaZavrsilaNaStart();
		}
	}

	public void EndEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["Kartica nokti izlazi"].speed == 1)
		{
			interfaceAnimacije.AnimacijaZavrsilaNaEnd();
		}
	}
}
