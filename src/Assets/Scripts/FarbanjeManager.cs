using UnityEngine;

// Izbor cetkice, boje laka, bocice na polici i paterna za Farbanje
public class FarbanjeManager : MonoBehaviour
{
	public Farbanje farbanje;

	void Awake()
	{
		if(farbanje == null)
		{
			farbanje = GetComponent<Farbanje>();
		}
	}

	public void GetSmallBrush()
	{
		SetParametarskaCetkica(10);
	}

	public void GetMediumBrush()
	{
		SetParametarskaCetkica(20);
	}

	public void GetLargeBrush()
	{
		SetParametarskaCetkica(40);
	}

	void SetParametarskaCetkica(int poluDimenzija)
	{
		farbanje.isTackastaPecat = false;
		farbanje.SetParametarskuCetkicu(poluDimenzija);
	}

	public void GetSprejCetkicu()
	{
		farbanje.isTackastaPecat = false;
		farbanje.SetSprejCetkicu();
	}

	// Tackice: pecat iz teksture cetkice (Tackice, postavlja je scena), pun, pola i cetvrtina velicine
	public void GetPointBrushFull()
	{
		SetTackastiPecat(1);
	}

	public void GetPointBrushHalf()
	{
		SetTackastiPecat(2);
	}

	public void GetPointBrushQuater()
	{
		SetTackastiPecat(4);
	}

	void SetTackastiPecat(int scale)
	{
		farbanje.isTackastaPecat = true;
		farbanje.SetTeksturaCetkicu(scale);
	}

	// Boja i vrsta laka za cetkicu; paterni uzimaju boju laka
	public void ChangeColor(Color color, string type)
	{
		farbanje.SetBrush((Color32)color);
		farbanje.lakType = type;

		Parser.SetListPaternColor(color);
	}

	// Bocica na "Lak holder": mesh laka, stakla i poklopca i njihovi materijali (staklo moze biti bez materijala)
	public void ChangeMeshBocica(LakItem lakItem, Material materialLak, Material materialStaklo, Material materialPoklopac)
	{
		Transform lakHolder = GameObject.Find("Lak holder").transform;

		Transform lak = lakHolder.FindChild("ChinaGlazeLak");
		lak.GetComponent<MeshFilter>().mesh = Parser.GetMeshLak(lakItem.meshBocica);
		lak.GetComponent<Renderer>().material = materialLak;
		lak.GetComponent<Renderer>().material.SetColor("_BaseColor", lakItem.mainColor);

		Transform staklo = lakHolder.FindChild("ChinaGlazeStaklo");
		staklo.GetComponent<MeshFilter>().mesh = Parser.GetMeshStaklo(lakItem.meshBocica);
		if(materialStaklo != null)
		{
			staklo.GetComponent<Renderer>().material = materialStaklo;
		}

		Transform poklopac = lakHolder.FindChild("poklopac");
		poklopac.GetComponent<MeshFilter>().mesh = Parser.getMeshPoklopca(int.Parse(lakItem.meshPoklopac));
		poklopac.GetComponent<Renderer>().material = materialPoklopac;
	}

	// Patern sa police na trenutni nokat
	public void SetPatern(string polica)
	{
		PaternItem paternItem = GameObject.Find(polica).GetComponent<Patern>().dataItem;
		Texture2D tekstura = (Texture2D)Resources.Load("Texture/" + paternItem.materialTextura);
		farbanje.SetPatern(tekstura, paternItem.texOffsetX, paternItem.texOffsetY, paternItem.mainColor);
	}
}
