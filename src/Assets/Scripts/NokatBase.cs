/*
 * Keeps one nail's painted texture and glitter mask both in fields and on its renderer's material,
 * and moves the nail's whole state into and out of a NokatItem. GetNokatItem collects the two
 * textures, the Cirkon and Stiker children and the ring on the same finger. SetNokat puts them
 * back: it first clears old decorations through the StikerManager on "Farbanje", then rebuilds
 * them. The nail's position 1..5, found by matching it against Parser.getSakaObject, picks the
 * ring (RingInstanca_0..3) and forms part of the PNG file names that SaveTexture and LoadTexture
 * use.
 */
using UnityEngine;
using System.Collections;
using System.IO;

// Nokat: njegova slika (farbanje) i maska sljokica na materijalu, cirkoni i nalepnice ispod njega i prsten na njegovom prstu
public class NokatBase : MonoBehaviour
{
	Texture2D texCrtanje;
	Texture2D texMaskaSljokice;

	public void SetTexCrtanje(Texture2D tex)
	{
		texCrtanje = tex;
		// Setting only the field would not change what is drawn, so the texture is also put on the
		// material under "_MainTex".
		GetComponent<Renderer>().material.SetTexture("_MainTex", tex);
	}

	public Texture2D GetTexCrtanje()
	{
		return texCrtanje;
	}

	public void SetTexMaskaSljokice(Texture2D tex)
	{
		texMaskaSljokice = tex;
		GetComponent<Renderer>().material.SetTexture("_MaskaSljokice", tex);
	}

	public Texture2D GetTexMaskaSljokice()
	{
		return texMaskaSljokice;
	}

	// Redni broj nokta 1..5 (palac..mali prst)
	int GetIndex()
	{
		// Checks each of the five hand objects in turn. If this nail is none of them, the result
		// is 0, so the file names carry 0 and GetPrsten returns null.
		for(int i = 1; i <= 5; i++)
		{
			if(Parser.getSakaObject(i) == gameObject)
			{
				return i;
			}
		}
		return 0;
	}

	// Prsten na ovom prstu: RingInstanca_0..3 su na prstima 2..5 (palac nema prsten)
	Jewel GetPrsten()
	{
		int index = GetIndex();
		if(index < 2)
		{
			return null;
		}
		// Example: the ring finger has index 4, so this looks up "RingInstanca_2".
		GameObject prsten = GameObject.Find("RingInstanca_" + (index - 2));
		if(prsten == null)
		{
			return null;
		}
		return prsten.GetComponent<Jewel>();
	}

	public NokatItem GetNokatItem(bool copy)
	{
		NokatItem item = new NokatItem(GetIndex());

		// With copy true, the item gets its own textures and data items, so later painting on the
		// nail does not change it. With copy false, the item shares the live objects.
		item.texFarbanje = Kopija(texCrtanje, copy);
		item.texMaskaSljokice = Kopija(texMaskaSljokice, copy);

		foreach(Transform child in transform)
		{
			Cirkon cirkon = child.GetComponent<Cirkon>();
			if(cirkon != null)
			{
				item.listCirkoni.Add(copy ? cirkon.GetDataItem().GetCopy() : cirkon.GetDataItem());
			}
			Stiker stiker = child.GetComponent<Stiker>();
			if(stiker != null)
			{
				item.listStikeri.Add(copy ? stiker.GetDataItem().GetCopy() : stiker.GetDataItem());
			}
		}

		Jewel prsten = GetPrsten();
		if(prsten != null)
		{
			item.jewel = prsten.GetJewel();
		}

		return item;
	}

	static Texture2D Kopija(Texture2D tex, bool copy)
	{
		// Returns the same reference when copy is false or tex is null.
		return copy && tex != null ? (Texture2D)Object.Instantiate(tex) : tex;
	}

	public void SetNokat(NokatItem item, bool copy)
	{
		// A null texture in the item keeps the nail's current texture; it does not clear it.
		if(item.texFarbanje != null)
		{
			SetTexCrtanje(Kopija(item.texFarbanje, copy));
		}
		if(item.texMaskaSljokice != null)
		{
			SetTexMaskaSljokice(Kopija(item.texMaskaSljokice, copy));
		}

		StikerManager stikerManager = GameObject.Find("Farbanje").GetComponent<StikerManager>();
		// Clearing first stops decorations from piling up when the same item is applied twice.
		stikerManager.ClearNokat(transform);
		foreach(CirkonItem cirkonItem in item.listCirkoni)
		{
			stikerManager.NapraviCirkon(transform).SetCirkonXML(copy ? cirkonItem.GetCopy() : cirkonItem);
		}
		foreach(StikerItem stikerItem in item.listStikeri)
		{
			stikerManager.NapraviStiker(transform).SetStikerXML(copy ? stikerItem.GetCopy() : stikerItem);
		}

		Jewel prsten = GetPrsten();
		if(prsten != null)
		{
			// A missing jewel in the item takes the ring off, so the finger matches the item.
			if(item.jewel != null)
			{
				prsten.SetJewel(item.jewel);
			}
			else
			{
				prsten.RemoveJewel();
			}
		}
	}

	// Slike nokta za sacuvani dizajn
	public void SaveTexture(string index)
	{
		string folder = Path.Combine(Parser.GetDataPath(), "Save/Textures");
		Directory.CreateDirectory(folder);

		// Example: nail 3 and design "5" give Save/Textures/TexCrtanje3_5.png. ImeSlike supplies
		// the leading slash, so plain string concatenation builds the path.
		File.WriteAllBytes(folder + ImeSlike("TexCrtanje", index), texCrtanje.EncodeToPNG());
		File.WriteAllBytes(folder + ImeSlike("TexMaskaSljokice", index), texMaskaSljokice.EncodeToPNG());
	}

	// Dizajni 0 i 1 su ugradjeni (StreamingAssets), ostali su sacuvani u persistentDataPath
	public void LoadTexture(string index)
	{
		if(index == "0" || index == "1")
		{
			string folder = Path.Combine(Application.streamingAssetsPath, "Save/Textures");
			// StreamingAssets is read through WWW coroutines, so these textures arrive a frame or
			// more later. The other branch loads synchronously.
			StartCoroutine(UcitajSliku(folder + ImeSlike("TexCrtanje", index), false));
			StartCoroutine(UcitajSliku(folder + ImeSlike("TexMaskaSljokice", index), true));
		}
		else
		{
			string folder = Path.Combine(Parser.GetDataPath(), "Save/Textures");
			UcitajSlikuIzFajla(folder + ImeSlike("TexCrtanje", index), false);
			UcitajSlikuIzFajla(folder + ImeSlike("TexMaskaSljokice", index), true);
		}
	}

	// "/TexCrtanje<nokat>_<dizajn>.png": imena koja LoadItem brise
	string ImeSlike(string vrsta, string index)
	{
		return "/" + vrsta + GetIndex() + "_" + index + ".png";
	}

	void UcitajSlikuIzFajla(string path, bool isMaska)
	{
		if(!File.Exists(path))
		{
			Debug.Log("Nepostoji file at : " + path);
			return;
		}
		// LoadImage replaces the 2x2 placeholder size with the image's real size.
		Texture2D tex = new Texture2D(2, 2);
		tex.LoadImage(File.ReadAllBytes(path));
		PostaviSliku(tex, isMaska);
	}

	IEnumerator UcitajSliku(string path, bool isMaska)
	{
		string url = path.Contains("://") ? path : "file://" + path;
		WWW www = new WWW(url);
		yield return www;
		if(www.error != null)
		{
			Debug.Log("LoadTexture " + path + " : " + www.error);
			yield break;
		}
		PostaviSliku(www.texture, isMaska);
	}

	void PostaviSliku(Texture2D tex, bool isMaska)
	{
		if(isMaska)
		{
			SetTexMaskaSljokice(tex);
		}
		else
		{
			SetTexCrtanje(tex);
		}
	}

	// Skida prsten sa ovog prsta
	public void ClearJewel()
	{
		Jewel prsten = GetPrsten();
		if(prsten != null)
		{
			prsten.RemoveJewel();
		}
	}
}
