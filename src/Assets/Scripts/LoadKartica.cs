/*
 * Holds one album card with two save slots and fills them from Parser.listSaveItem according to
 * the card's number. The LoadKarticeManager on the parent supplies countKartice and thumbCount.
 * Card n shows entries n*thumbCount and n*thumbCount+1, and positions past the list's end are
 * cleared. Writing the field directly, as Restart and SetStartNum do, skips the refill, while
 * writing the property triggers it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadKartica : MonoBehaviour 
{
	public int myCurrentCardNum=-1;
	private LoadKarticeManager loadKarticaManager;
	public LoadItem loadItem0;
	public LoadItem loadItem1;
	bool isSetStartNum;

	public int MyCurrentCardNum
	{
		get{return myCurrentCardNum;}
		set
		{
			int lastNum=myCurrentCardNum;
			myCurrentCardNum=value;
			// Numbers wrap into 0 to countKartice-1, so countKartice must be above zero. With 4
			// cards, -1 becomes 3 and 5 becomes 1.
			if(myCurrentCardNum<0)
			{
				while(myCurrentCardNum<0)
				{
					myCurrentCardNum=loadKarticaManager.countKartice+myCurrentCardNum;
				}
			}
			else if(myCurrentCardNum>=loadKarticaManager.countKartice)
			{
				myCurrentCardNum=myCurrentCardNum%loadKarticaManager.countKartice;
			}
			// The slots reload only when the card number changes, or once after SetStartNum forces
			// it.
			if(lastNum!=myCurrentCardNum || isSetStartNum)
			{
				// Example: with thumbCount 2, card 3 reads entries 6 and 7. If there are only 7
				// saves, the second slot is cleared.
				if(myCurrentCardNum*loadKarticaManager.thumbCount<Parser.listSaveItem.Count)
				{
					SaveItem save0=Parser.listSaveItem[myCurrentCardNum*loadKarticaManager.thumbCount];
					loadItem0.setSaveItem(save0);
				}
				else
				{
					loadItem0.ClearData();
					loadItem0.clearItem();
				}

				if(myCurrentCardNum*loadKarticaManager.thumbCount+1<Parser.listSaveItem.Count)
				{
					SaveItem save1=Parser.listSaveItem[myCurrentCardNum*loadKarticaManager.thumbCount+1];
					loadItem1.setSaveItem(save1);
				}
				else
				{
					loadItem1.ClearData();
					loadItem1.clearItem();
				}
				isSetStartNum=false;
			}
		}
	}

	private void Awake()
	{
		loadKarticaManager=gameObject.transform.parent.GetComponent<LoadKarticeManager>();

		SetThumb();
	}
	
	public void SetThumb()
	{
		loadItem0=null;
		loadItem1=null;
		loadItem0=transform.FindChild("KARTICA LOAD 0").GetComponent<LoadItem>();
		loadItem1=transform.FindChild("KARTICA LOAD 1").GetComponent<LoadItem>();
	}

	public void SetLanguage()
	{
		if(loadItem0==null)SetThumb();
		loadItem0.GetComponent<LoadItem>().StartCoroutine("SetLanguage");
		loadItem1.GetComponent<LoadItem>().StartCoroutine("SetLanguage");
	}

	public void ClearThumb()
	{
		loadItem0.clearItem();
		loadItem1.clearItem();
	}

	public void Restart()
	{
		myCurrentCardNum=-1;
		isSetStartNum=false;
		ClearThumb();
	}

	void Start () {
	}

	public IEnumerator SetStartNum(float wait)
	{
		yield return new WaitForSeconds(wait);
		while(loadKarticaManager==null)
		{
			yield return null;
		}
		myCurrentCardNum=-1;
		isSetStartNum=true;
		// The card number is the third underscore-separated part of the object's name, so A_B_3
		// gives 3. int.Parse throws if that part is not a number.
		string[] imena=gameObject.name.Split(new string[] { "_" }, System.StringSplitOptions.None);  
		MyCurrentCardNum= int.Parse(imena[2]);
	}

	void Update () {
		if(loadItem0!=null && loadItem1!=null && InterfejsMain.pressedLoadItem!=null)
		{
			// When the card moves outside local y -8.9 to 10 while holding the selected slot, that
			// selection is reset.
			if(transform.localPosition.y>10f || transform.localPosition.y<-8.9f)
			{
				if(InterfejsMain.pressedLoadItem==loadItem0.GetComponent<LoadItem>() || InterfejsMain.pressedLoadItem==loadItem1.GetComponent<LoadItem>())
				{
					InterfejsMain.pressedLoadItem.gameObject.GetComponent<Animation>().SetOnStart("Selektovana slika load");
					InterfejsMain.pressedLoadItem=null;
				}
			}
		}
	}
}
