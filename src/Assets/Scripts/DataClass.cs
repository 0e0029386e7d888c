/*
 * Plain data holders that other scripts fill and read. Rhinestone and sticker items carry a look
 * plus a local transform, and nested lists group them per nail and the nails per hand.
 */
using UnityEngine;

public class DataClass {

	
}


public class LakItem{
	public string idLak;
	public string meshPoklopac;
	public string meshBocica;
	public string type;
	public int price;
	public Color mainColor;
}


/// <summary>
/// Cirkon looks up mesh as a child name under RhinestonesMesh and applies baseColor; localRotation
/// holds Euler angles.
/// </summary>
public class CirkonItem{
	public string idCirkon;
	public string mesh;
	public int price;
	public Color baseColor;
	public Color refractionColor;
	public Vector3 localPosition;
	public Vector3 localScale;
	public Vector3 localRotation;

	/// <summary>
	/// Copies mesh, price, colors and transform values into a new item; since Color and Vector3 are
	/// structs, later edits to either item do not reach the other.
	/// </summary>
	public CirkonItem GetCopy(){
		CirkonItem item = new CirkonItem ();
		item.mesh = mesh;
		item.price = price;
		item.baseColor = baseColor;
		item.refractionColor = refractionColor;
		item.localPosition = localPosition;
		item.localScale = localScale;
		item.localRotation = localRotation;
		return item;
	}
}

public class StikerItem{ // nalepnice
	public string idStiker;
	public string materialTextura;
	public int texOffsetX;
	public int texOffsetY;
	public int price;
	public Vector3 localPosition;
	public Vector3 localScale;
	public Vector3 localRotation;

	/// <summary>
	/// Uses the same copying pattern for the texture name, texture offsets, price and transform.
	/// </summary>
	public StikerItem GetCopy(){
		StikerItem item= new StikerItem ();
		item.materialTextura = materialTextura;
		item.texOffsetX =texOffsetX;
		item.texOffsetY = texOffsetY;
		item.price = price;
		item.localPosition = localPosition;
		item.localScale = localScale;
		item.localRotation = localRotation;
		return item;
	}
}

public class PaternItem{ //okretacki
	public string idPatern;
	public string materialTextura;
	public int texOffsetX;
	public int texOffsetY;
	public int price;
	public Color mainColor;
}

public class JewelItem{ // cirkon set
	public string idJewel;
	public string mesh;
	public int price;
	public string materialDragulj0;
	public string materialDragulj1;
	public string materialDragulj2;
	public System.Collections.Generic.List<CirkonItem> listCirkon;


	/// <summary>
	/// Starts at price 0 with an empty rhinestone list, so callers can add to it without a null
	/// check.
	/// </summary>
	public JewelItem(){
		price = 0;
		listCirkon = new System.Collections.Generic.List<CirkonItem> ();
	}
}

public class NokatItem{
	public int indexNokat;
	public Texture2D texFarbanje;
	public Texture2D texMaskaSljokice;
	public System.Collections.Generic.List<CirkonItem> listCirkoni;
	public System.Collections.Generic.List<StikerItem> listStikeri;
	public JewelItem jewel;

	/// <summary>
	/// Starts with empty rhinestone and sticker lists and no jewel.
	/// </summary>
	public NokatItem(int ind){
		indexNokat = ind;
		listCirkoni = new System.Collections.Generic.List<CirkonItem> ();
		listStikeri = new System.Collections.Generic.List<StikerItem> ();
		jewel = null;
	}
}


public class SakaItem{
	public int bojaKozeIndex;
	public string noktiShape;
	public System.Collections.Generic.List<NokatItem> listNokti;

	/// <summary>
	/// Starts with an empty nail list.
	/// </summary>
	public SakaItem(){
		listNokti = new System.Collections.Generic.List<NokatItem> ();
	}
}

public class SaveItem{
	public int indexName;
	public string userName;
	public System.DateTime date;

	public SaveItem(){
		// Gives date a fixed default instead of DateTime's minimum value.
		date = new System.DateTime (2000, 1, 1);
	}
}

public struct Point{
	public int x;
	public int y;

	public Point(int px, int py){
		x = px;
		y = py;
	}
}
