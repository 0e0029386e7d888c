/*
 * Swaps two panels on one Animation. A backward "Meni izlazi" starts "Settings izlazi", and a
 * backward "Settings izlazi" starts "Meni izlazi". Each swap also calls
 * LanguageManager.SetSettings on the text of "Dugme inventori", passing true on the first swap and
 * false on the second.
 */
using UnityEngine;

public class AnimMeniInterfejs : MonoBehaviour {


	InterfejsAnimacije interfaceAnimacije;

	void Awake() 
	{
		interfaceAnimacije = GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>();
	}

	public void StartEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["Meni izlazi"].speed == -1)
		{
			this.gameObject.GetComponent<Animation>().PlayFromStart("Settings izlazi");
			GameObject.Find("LanguageManager").GetComponent<LanguageManager>().SetSettings(GameObject.Find("Dugme inventori").transform.FindChild("New Text").gameObject,true);
		}
	}

	public void StartEventSettings()
	{
		if (this.gameObject.GetComponent<Animation>()["Settings izlazi"].speed == -1)
		{
			this.gameObject.GetComponent<Animation>().PlayFromStart("Meni izlazi");
			GameObject.Find("LanguageManager").GetComponent<LanguageManager>().SetSettings(GameObject.Find("Dugme inventori").transform.FindChild("New Text").gameObject,false);
		}
	}
}
