using UnityEngine;
using System.Collections.Generic;

// Cirkoni i nalepnice na noktima: dodavanje na trenutni nokat i brisanje
public class StikerManager : MonoBehaviour
{
	public static Transform currentNail;	// Nokat na kome se radi (postavlja ga Parser.getCameraVector)

	const int stikerLayer = 13;	// Sloj cirkona i nalepnica na noktima (bira ih Stikerovanje)

	Stikerovanje stikerovanje;

	void Awake()
	{
		stikerovanje = GetComponent<Stikerovanje>();
	}

	void Start()
	{
		currentNail = Parser.getSakaObject(Parser.lastPrstPresed).transform;
	}

	public void AddCirkon(CirkonItem data)
	{
		Cirkon cirkon = NapraviCirkon(currentNail);
		cirkon.SetCirkon(data.GetCopy());
		PostaviNaNokat(cirkon.transform);
		stikerovanje.SelectStiker(cirkon.transform);
	}

	public void AddSticker(StikerItem data)
	{
		Stiker stiker = NapraviStiker(currentNail);
		stiker.SetStiker(data.GetCopy());
		PostaviNaNokat(stiker.transform);
		stikerovanje.SelectStiker(stiker.transform);
	}

	// Da li ima cirkona ili nalepnica na bilo kom noktu
	public bool HaveCirkonStiker()
	{
		for(int i = 1; i <= 5; i++)
		{
			foreach(Transform child in Parser.getSakaObject(i).transform)
			{
				if(JeUkras(child))
				{
					return true;
				}
			}
		}
		return false;
	}

	// Brise cirkone i nalepnice sa trenutnog nokta
	public void Clear()
	{
		ClearNokat(currentNail);
	}

	// Brise cirkone i nalepnice sa svih noktiju
	public void ClearAll()
	{
		for(int i = 1; i <= 5; i++)
		{
			ClearNokat(Parser.getSakaObject(i).transform);
		}
	}

	public void ClearNokat(Transform nokat)
	{
		List<GameObject> zaBrisanje = new List<GameObject>();
		foreach(Transform child in nokat)
		{
			if(JeUkras(child))
			{
				zaBrisanje.Add(child.gameObject);
			}
		}
		foreach(GameObject go in zaBrisanje)
		{
			go.transform.parent = null;
			Destroy(go);
		}
		if(zaBrisanje.Count > 0)
		{
			stikerovanje.SelectStiker(null);
		}
	}

	// Cirkon ili nalepnica (drugo dete nokta je holderNew sa oblicima)
	static bool JeUkras(Transform t)
	{
		return t.GetComponent<Cirkon>() != null || t.GetComponent<Stiker>() != null;
	}

	// Novi cirkon ispod nokta (od oblika "RhinestonesInstanca/Rhinestone", koji je samo mesh)
	public Cirkon NapraviCirkon(Transform nokat)
	{
		GameObject go = (GameObject)Instantiate(GameObject.Find("RhinestonesInstanca").transform.FindChild("Rhinestone").gameObject);
		go.name = "Cirkon";
		PripremiZaNokat(go, nokat);
		return go.AddComponent<Cirkon>();
	}

	// Nova nalepnica ispod nokta (od "StikerInstanca", koja vec ima Stiker)
	public Stiker NapraviStiker(Transform nokat)
	{
		GameObject go = (GameObject)Instantiate(GameObject.Find("StikerInstanca"));
		go.name = "Stiker";
		PripremiZaNokat(go, nokat);
		return go.GetComponent<Stiker>();
	}

	void PripremiZaNokat(GameObject go, Transform nokat)
	{
		go.transform.parent = nokat;
		go.layer = stikerLayer;
		go.AddComponent<BoxCollider>();	// da ga Stikerovanje pogodi
	}

	// Na sredinu trenutnog oblika nokta
	void PostaviNaNokat(Transform t)
	{
		Transform oblik = currentNail.GetChild(0).FindChild(SakaBase.sakaItem.noktiShape);
		t.position = oblik != null ? oblik.position : currentNail.position;
		t.localEulerAngles = Vector3.zero;
		t.localScale = Vector3.one;
	}
}
