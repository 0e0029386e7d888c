/*
 * Drives one save slot in the load album. It shows a save's number and date, loads that save's
 * screenshot into a fresh material, and handles selecting, loading and deleting the save.
 * Selection is shared through the static InterfejsMain.pressedLoadItem, so only one slot at a time
 * is left in its selected animation. Thumbnail loads are throttled by the shared Parser.semafor
 * counter and guarded by isDirty and loadCount, so a load that finishes after the slot was cleared
 * or reassigned throws its texture away.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using System.IO;
using System.Linq;
using System.Globalization;

public class LoadItem : MonoBehaviour 
{
	private SaveItem mySave;
	private GameObject loading;
	/// <summary>
	/// Captured in Awake; clearItem compares the current material against it to tell whether a
	/// loaded thumbnail material must be destroyed.
	/// </summary>
	private Material matThumbBase;
	/// <summary>
	/// clearItem sets isDirty and a starting load clears it, while loadCount rises with each
	/// started load. A finished load is kept only if isDirty is still false and its own number
	/// still equals loadCount.
	/// </summary>
	private bool isDirty;
	private int loadCount;
	public LoadItem () {}

	private void Awake ()
	{
		matThumbBase=transform.FindChild("ThumbLoad").GetComponent<Renderer>().material;
	}

	/// <summary>
	/// Clicking an empty slot does nothing, and clicking the already selected slot keeps it
	/// selected. Clicking another slot reverses the old slot's animation before this one is
	/// selected.
	/// </summary>
	public void clikOnMe()
	{
		if(mySave!=null)
		{
			SoundManager.PlayClick();
			if(InterfejsMain.pressedLoadItem==null)
			{
				InterfejsMain.pressedLoadItem=this;
				gameObject.GetComponent<Animation>().PlayFromStart("Selektovana slika load");
			}
			else if(InterfejsMain.pressedLoadItem!=this)
			{
				InterfejsMain.pressedLoadItem.gameObject.GetComponent<Animation>().PlayFromEnd("Selektovana slika load");
				InterfejsMain.pressedLoadItem=this;
				gameObject.GetComponent<Animation>().PlayFromStart("Selektovana slika load");
			}
		}
	}
	
	public void LoadItemData()
	{
		// SakaBase.Start reads this in the painting scene and loads this save instead of starting
		// a new design.
		Parser.saveItemPressed= mySave;
		GameObject.Find("Interfejs kamera").GetComponent<InterfejsMain>().StartCoroutine("LoadFarbanjeScena");      
		GameObject.Find("Main Camera").GetComponent<Animation>().PlayFromEnd("Meni ide ka load");
		GameObject.Find("Interfejs kamera").GetComponent<Animation>().PlayFromEnd("Meni ide ka load interfejs");   
	}

	public void DeleteItemData()
	{
		// mySave must be set here, because every path below uses it. ClearData only nulls it after
		// all deletions are done.
		string imgFile=Application.persistentDataPath+ "/thumbScreenShoot"+mySave.indexName.ToString()+".png";
		if(File.Exists(imgFile))
		{
			File.Delete(imgFile);
			Debug.Log("Delete file at : "+imgFile);
		}
		else
		{
			Debug.Log("Nepostoji file at : "+imgFile);
		}

		imgFile=Application.persistentDataPath+ "/Save/XML/SakaSave"+mySave.indexName.ToString()+".xml";
		if(File.Exists(imgFile))
		{
			File.Delete(imgFile);
			Debug.Log("Delete file at : "+imgFile);
		}
		else
		{
			Debug.Log("Nepostoji file at : "+imgFile);
		}

		// Each of the five fingers has a painting texture and a mask texture stored under the
		// save's index.
		for(int i=1;i<=5;i++)
		{
			imgFile=Application.persistentDataPath+ "/Save/Textures/TexCrtanje"+i.ToString()+"_"+mySave.indexName.ToString()+".png";
			if(File.Exists(imgFile))
			{
				File.Delete(imgFile);
				Debug.Log("Delete file at : "+imgFile);
			}
			else
			{
				Debug.Log("Nepostoji file at : "+imgFile);
			}
			imgFile=Application.persistentDataPath+ "/Save/Textures/TexMaskaSljokice"+i.ToString()+"_"+mySave.indexName.ToString()+".png";
			if(File.Exists(imgFile))
			{
				File.Delete(imgFile);
				Debug.Log("Delete file at : "+imgFile);
			}
			else
			{
				Debug.Log("Nepostoji file at : "+imgFile);
			}
		}
		
		// The files are deleted before the list entry is removed. The slot is then deselected and
		// emptied, and the album is rebuilt.
		Parser.DeleteSaveItemXML(mySave);
		
		InterfejsMain.pressedLoadItem=null;
		gameObject.GetComponent<Animation>().PlayFromEnd("Selektovana slika load");
		ClearData();
		clearItem();
		GameObject.Find("Load Album").GetComponent<LoadKarticeManager>().Restart();
		GameObject.Find("Load Album").GetComponent<LoadKarticeManager>().OpenCategory();
	}

	public void ClearData()
	{
		transform.FindChild("New Text").GetComponent<TextMesh>().text="- -";
		mySave=null;
	}

	public void clearItem()
	{
		// Marks any load still running for this slot as stale.
		isDirty=true;
		// Only a material built by DownloadImage is destroyed, together with its texture. The base
		// material from Awake is kept and put back.
		if(transform.FindChild("ThumbLoad").GetComponent<Renderer>().material!=matThumbBase)
		{
			DestroyObject(transform.FindChild("ThumbLoad").GetComponent<Renderer>().material.GetTexture("_node_2"));
			DestroyObject(transform.FindChild("ThumbLoad").GetComponent<Renderer>().material);
			transform.FindChild("ThumbLoad").GetComponent<Renderer>().material=matThumbBase;
		}
	}
	
	public void Refresh()
	{
		if(mySave!=null)
		{
			setSaveItem(mySave);
		}
	}
	
	public void setSaveItem(SaveItem item)
	{
		mySave=item;
		transform.FindChild("New Text").GetComponent<TextMesh>().text=mySave.indexName+". "+mySave.date.ToString("MM/dd/yyyy",CultureInfo.InvariantCulture);
		string filePath;
		// Saves 0 and 1 are bundled under StreamingAssets. Every other index reads its screenshot
		// from persistentDataPath.
		if(item.indexName==0 || item.indexName==1)
		{
			filePath = Path.Combine(Application.streamingAssetsPath , "Save/Screenshoot/thumbScreenShoot"+item.indexName+".png");
		}
		else
		{
			filePath=Application.persistentDataPath+ "/thumbScreenShoot"+item.indexName.ToString()+".png";
		}
		StartCoroutine ("DownloadImage",filePath);
	}

	/// <summary>
	/// Calls clearItem first, so any earlier load of this slot sees isDirty and discards its
	/// result.
	/// </summary>
	IEnumerator DownloadImage(string urlThumb)
	{
		clearItem();
		yield return new WaitForEndOfFrame();
		// Waits while more loads are running than Parser.semaforLimit allows. It gives up if the
		// slot is emptied or now points at a different file.
		while(Parser.semafor>Parser.semaforLimit)
		{
			if(mySave==null)
			{
				yield break;
			}
			string filePath;
			if(mySave.indexName==0 || mySave.indexName==1)
			{
				filePath = Path.Combine(Application.streamingAssetsPath , "Save/Screenshoot/thumbScreenShoot"+mySave.indexName+".png");
			}
			else
			{
				filePath=Application.persistentDataPath+ "/thumbScreenShoot"+mySave.indexName.ToString()+".png";
			}

			if(urlThumb!=filePath)
			{
				yield break;
			}
			
			yield return new WaitForEndOfFrame();
		}

		clearItem();
		// From here on, every exit path decrements Parser.semafor, so the shared count goes back
		// down.
		Parser.semafor++;
		isDirty=false;
		// Example: two loads start on this slot. The first gets myLoad 1 and the second raises
		// loadCount to 2, so the first fails the check and drops its texture.
		int myLoad=++loadCount;

		string url=urlThumb;
		Texture2D tex ;
		if(url.Contains("://"))
		{
			WWW www = new WWW (url);
			yield return www;
			if (www.error != null)
			{
				Debug.Log("--------------------------- " + www.error);
				www.Dispose();
				if(loading!=null)
				{
					loading.GetComponent<Animation>().Stop("Ucitavanje");
					loading.GetComponent<Renderer>().enabled = false;
				}
				Parser.semafor--;
				yield break;
			}

			if(isDirty || myLoad!=loadCount)
			{
				Debug.Log("1. Thumb is dirty!!!");
				Parser.semafor--;
				yield break;
			}
			tex= www.textureNonReadable;
			byte[] bytes = www.bytes ;
			www.Dispose();
		}
		else
		{
			WWW www = new WWW ("file://"+url);
			yield return www;
			
			if (www.error != null)
			{
				Debug.Log("--------------------------- " + www.error);
				www.Dispose();
				Parser.semafor--;
				yield break;
			}
			tex= www.textureNonReadable;
			www.Dispose();
		}
		yield return new WaitForEndOfFrame();
		
		// A clear or a newer load during the download makes this result stale, so the texture is
		// destroyed instead of shown.
		if(isDirty || myLoad!=loadCount)
		{
			Debug.Log("Thumb is dirty!!!");
			DestroyObject(tex);
			Parser.semafor--;
			yield break;
		}
		// Each load builds its own material, so clearItem can destroy it without touching
		// matThumbBase.
		Material newMaterial = new Material(Shader.Find ("Shader Forge/Thumb loading"));
		newMaterial.name=gameObject.name;
		newMaterial.SetTexture("_node_2",tex);
		newMaterial.color=Color.white;
		yield return new WaitForEndOfFrame();

		transform.FindChild("ThumbLoad").GetComponent<Renderer>().material=newMaterial;
		yield return new WaitForEndOfFrame();
		Parser.semafor--;
	}

	/// <summary>
	/// Puts the selection animation in its end pose while LanguageManager receives the Load? and
	/// Delete? objects, waiting a frame on each side. It then returns the animation to its start
	/// pose.
	/// </summary>
	IEnumerator SetLanguage()
	{
		gameObject.GetComponent<Animation>().SetOnEnd("Selektovana slika load");
		yield return null;
		GameObject.Find("LanguageManager").GetComponent<LanguageManager>().SetLoadSave(transform.FindChild("Textura Dugmici_18").FindChild("Load?").gameObject);
		GameObject.Find("LanguageManager").GetComponent<LanguageManager>().SetDeleteSave(transform.FindChild("Textura Dugmici_18").FindChild("Delete?").gameObject);
		yield return null;
		gameObject.GetComponent<Animation>().SetOnStart("Selektovana slika load");
	}
}
