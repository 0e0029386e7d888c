using UnityEngine;

// Zvuci igre: klik, iskakanje popup-a i okidac fotoaparata; ukljuceni ili iskljuceni zvuci se cuvaju u PlayerPrefs
public static class SoundManager
{
	// Da li su zvuci ukljuceni (pocetno jesu)
	public static bool soundOn
	{
		get
		{
			return PlayerPrefs.GetInt("SoundOn", 1) == 1;
		}
	}

	// Ukljucuje ili iskljucuje zvuke i pamti izbor
	public static void SoundSwitch()
	{
		PlayerPrefs.SetInt("SoundOn", soundOn ? 0 : 1);
		PlayerPrefs.Save();
	}

	public static void PlayClick()
	{
		Play("click");
	}

	public static void PlayPopout()
	{
		Play("popout");
	}

	public static void PlayShutter()
	{
		Play("shutter");
	}

	static void Play(string zvuk)
	{
		if(soundOn)
		{
			Debug.Log("Sound: " + zvuk);
		}
	}
}
