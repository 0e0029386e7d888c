/*
 * Builds and persists the hand design in the painting scene. The static sakaItem holds the nail
 * shape, the skin color index and one nail entry per finger, and the five finger objects from
 * Parser.getSakaObject display it. Start either sets up a new hand or loads the save chosen in the
 * load album through Parser.saveItemPressed. Loading reads the design XML, applies shape, skin and
 * nails, and then the nail textures. Saving writes the same data back and also renders a thumbnail
 * through ThumbCamera.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class SakaBase : MonoBehaviour 
{
	public static SakaItem sakaItem;
	private GameObject holderNoktiMesh;
	
	private string dataPathScreenshoot;
	private Camera thumbCamera;
	private Camera mainCamera;
	private Camera interfejsCamera;
	bool isSetFirstTime;
	
	public SakaBase () 
	{
	}
	
	private void Awake() 
	{		
		dataPathScreenshoot=Application.persistentDataPath;
		holderNoktiMesh=GameObject.Find("HolderNoktiMesh");
		// A new SakaItem is created on each scene load, replacing whatever the static held before.
		sakaItem = new SakaItem();
		
		thumbCamera=GameObject.Find("ThumbCamera").GetComponent<Camera>();
		thumbCamera.enabled=false;
		
		mainCamera=GameObject.Find("Main Camera").GetComponent<Camera>();
		interfejsCamera=GameObject.Find("Interfejs kamera").GetComponent<Camera>();
	}
	
	private void Start()
	{
		if(Parser.saveItemPressed==null)
		{
			SetShape("New1");
			SetBojaKoze(0);
		}
		else
		{
			LoadDesign(Parser.saveItemPressed);
		}
	}

	private void Update() 
	{

	}
	
	public bool SetShape(string shape)
	{
		// The first call always applies, even if the shape name already matches. Later calls skip
		// an unchanged shape and return false.
		if(sakaItem.noktiShape!=shape || !isSetFirstTime)
		{
			isSetFirstTime=true;
			sakaItem.noktiShape=shape;
			for(int i=1;i<=5;i++)
			{
				GameObject nokatObject=Parser.getSakaObject(i);
				// The mesh and the collider both take the mesh of the holder child named by the
				// shape. Under each finger's first child, only the child with that name stays
				// active.
				nokatObject.GetComponent<MeshFilter> ().mesh = holderNoktiMesh.transform.FindChild(sakaItem.noktiShape).GetComponent<MeshFilter>().mesh;
				nokatObject.GetComponent<MeshCollider> ().sharedMesh= holderNoktiMesh.transform.FindChild(sakaItem.noktiShape).GetComponent<MeshFilter>().mesh;
				foreach (Transform child in nokatObject.transform.GetChild(0))
				{
					child.gameObject.SetActive(false);
				}	
				nokatObject.transform.GetChild(0).FindChild(sakaItem.noktiShape).gameObject.SetActive(true);
			}
			return true;
		}
		else
		{
			Debug.Log("Isti oblik nokta");
			return false;
		}
	}
	
	public void SetBojaKoze(int kozaIndex)
	{
		sakaItem.bojaKozeIndex = kozaIndex;
		gameObject.GetComponent<Renderer> ().material.SetColor ("_Color",Parser.getSakaColor(kozaIndex));
	}
	
	public void SetSaka(SakaItem saka)
	{
		// listNokti must hold five entries, with entry i-1 going to finger i.
		sakaItem= saka;
		SetShape(sakaItem.noktiShape);
		SetBojaKoze(sakaItem.bojaKozeIndex);
		for(int i=1;i<=5;i++)
		{
			GameObject nokatObject=Parser.getSakaObject(i);
			nokatObject.GetComponent<NokatBase>().SetNokat(sakaItem.listNokti[i-1],false);
		}
	}
	
	public void CopyFromTo(int from , int to)
	{
		// Reads all five nails from the scene first, so the copy uses the current state of finger
		// from. Both indices are 1-based.
		RefreshListNokti(true);
		GameObject nokatObject=Parser.getSakaObject(to);
		nokatObject.GetComponent<NokatBase>().SetNokat(sakaItem.listNokti[from-1],true);
		GameObject.Find("Farbanje").GetComponent<Farbanje>().LoadTextureFromHand();
	}
	
	public void LoadDesign(SaveItem save) 
	{
		string result;
		string path=string.Empty;
		Debug.Log("LoadDesign : "+save.indexName.ToString());
		// Saves 0 and 1 come from Resources. Others are read from the data path, where
		// StreamReader throws if the file is missing.
		if(save.indexName==0 || save.indexName==1)
		{
			TextAsset textAsset = (TextAsset)Resources.Load("XML/SakaSave"+save.indexName);
			result=textAsset.ToString();
		}
		else
		{
			path=Path.Combine(Parser.GetDataPath(),"Save/XML/SakaSave"+save.indexName+".xml");
			using(StreamReader sr = new StreamReader(path))
			{
				result = sr.ReadToEnd();
			}
		}
		Debug.Log("result: "+result);
		Debug.Log("path: "+path);	
		SakaItem saka = Parser.ReadXMLsakaDesign(result);
		// If the design cannot be read, the hand is left as it was.
		if(saka!=null)
		{
			SetSaka(saka);
			LoadTextureNokti(save.indexName);

			if(save.indexName==0 || save.indexName==1)
			{
				// Built-in saves delay the texture pickup by three seconds instead of running it
				// at once.
				GameObject.Find("Farbanje").GetComponent<Farbanje>().Invoke("LoadTextureFromHand",3.0f);
			}
			else
			{
				GameObject.Find("Farbanje").GetComponent<Farbanje>().LoadTextureFromHand();
			}
		}
	}
	
	IEnumerator SaveDesign() 
	{
		// The order matters: the index is chosen first, the XML, nail textures and list entry are
		// written under it, and only then is the thumbnail taken.
		Parser.SetSaveIndex();
		RefreshListNokti(false);
		Parser.SaveXMLsakaDesign(sakaItem);  
		SaveTextureNokti();
		Parser.AddSaveItemXML();  
		thumbCamera.enabled=true;		
		mainCamera.enabled=false;
		interfejsCamera.enabled=false;
		// ReadPixels has to wait for the end of the frame, so that it copies what ThumbCamera
		// alone rendered.
		yield return new WaitForEndOfFrame ();
		
		Texture2D texture = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, false);
		texture.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
		texture.Apply (false, false);
		
		yield return new WaitForEndOfFrame ();
		// Shrinks the image to a quarter on each side, so 1920x1080 becomes 480x270 before
		// encoding.
		TextureScale.Bilinear (texture, Screen.width / 4, Screen.height / 4);
		
		yield return new WaitForEndOfFrame ();
		var bytes = texture.EncodeToPNG ();
		
		File.WriteAllBytes (Parser.GetDataPath()+ "/thumbScreenShoot"+ Parser.saveIndex.ToString()+".png", bytes);
		Debug.Log("CaptureScreenshot : "+Parser.GetDataPath()+ "/thumbScreenShoot"+Parser.saveIndex.ToString()+".png");
		
		// The scene switch is scheduled one second later, and the main and interface cameras are
		// switched back on right after.
		GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>().Invoke("LoadMainScena",1.0f);	
		thumbCamera.enabled=false;
		mainCamera.enabled=true;
		interfejsCamera.enabled=true;
		
		Parser.ShowAdSave();
	}
	
	private void RefreshListNokti(bool copy)
	{
		// The list is rebuilt in finger order 1 to 5, so index i-1 matches finger i.
		sakaItem.listNokti.Clear();
		for(int i=1;i<=5;i++)
		{
			GameObject nokatObject=Parser.getSakaObject(i);
			sakaItem.listNokti.Add(nokatObject.GetComponent<NokatBase>().GetNokatItem(copy));
		}
	}
	
	private void SaveTextureNokti()
	{
		for(int i=1;i<=5;i++)
		{
			GameObject nokatObject=Parser.getSakaObject(i);
			nokatObject.GetComponent<NokatBase>().SaveTexture(Parser.saveIndex.ToString());
		}
	}
	
	private void LoadTextureNokti(int loadIndex)
	{
		for(int i=1;i<=5;i++)
		{
			GameObject nokatObject=Parser.getSakaObject(i);
			nokatObject.GetComponent<NokatBase>().LoadTexture(loadIndex.ToString());
		}
	}
}
