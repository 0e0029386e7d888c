/*
 * Fills shop rows, each with three item slots, and reacts to taps on those slots. ShopKartica maps
 * its card number to a window of entries in ModeManager.listCurrentModeItems and passes each entry
 * to a slot, choosing the ShopItem subclass by category. ShopItemPatern and ShopItemStiker show
 * either a price or a bought look, buy through Parser.buyItem, and then apply the owned item to
 * the current target. The static ShopKarticeManager.pressedShopItem records which slot has its buy
 * prompt open, and both slots and rows read and reset it.
 */
using UnityEngine;
using System.Collections;

public class ShopItemPatern : ShopItem
{
	/// <summary>
	/// Null until setShopItem runs and again after clearItem; clikOnMe returns at once while it is
	/// null.
	/// </summary>
	private PaternItem dataItem;

	
	public override void clikOnMe()
	{		
		if(dataItem == null)
			return;		
		
		SoundManager.PlayClick();
		
		// A free item (price 0) or a slot already in buy mode takes this path; a priced slot
		// outside buy mode only opens its buy prompt, in the branches further down.
		if((isInBuyMode || dataItem.price == 0))
		{
			// Only a priced item is bought. If Parser.buyItem returns false, the price stays
			// non-zero, so the prompt still closes below but the pattern is not applied.
			if(dataItem.price != 0 && Parser.buyItem(dataItem.idPatern, dataItem.price))
			{		
				// Moves the flash effect to this slot's x and y with a z 10 lower, then emits one
				// particle from it and 100 from its first child.
				GameObject.Find("Bljesak Gem kupovina").transform.position = new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z-10);
				GameObject.Find("Bljesak Gem kupovina").GetComponent<ParticleSystem>().Emit(1);
				GameObject.Find("Bljesak Gem kupovina").transform.GetChild(0).GetComponent<ParticleSystem>().Emit(100);				
				
				GameObject.Find("Kreditna kartica").GetComponent<Animation>().PlayFromStart("Kreditna kartica placa");
				
				itemHolder.GetComponent<Animation>().PlayFromStart("Kupljen item");
				
				// Zeroing the price marks the item as owned, so the price check further down
				// passes in this same call and later clicks go straight to applying it.
				dataItem.price = 0;
				cena.text = string.Empty;
				
				// menjamo sprite		
				GetComponent<SpriteRenderer>().sprite = spriteKupljen;
			}
			
			// The prompt closes and the shared pressed slot is released whether or not a purchase
			// happened.
			ShopKarticeManager.pressedShopItem = null;
			isInBuyMode = false;
			
			transform.FindChild("BUY holder").GetComponent<Animation>().SetOnStart("Buy izlazi");
			
			
			base.clikOnMe();
			
			Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Cliknuo sam na thumb patern!");
			
			if(dataItem.price == 0)
			{
				// Parser.lastCirkonPresed picks the target: 3 uses the shelf named without the
				// druga prefix, and any other value uses the one with it. The FarbanjeManager call
				// below follows the same rule, so both receive the same object name.
				if(Parser.lastCirkonPresed == 3)
				{
					GameObject.Find("Polica za kupovinu nova_5").GetComponent<Patern>().SetPatern(dataItem);
				}
				else
				{
					GameObject.Find("drugaPolica za kupovinu nova_5").GetComponent<Patern>().SetPatern(dataItem);
				}
				
				if(Parser.isZoomOut)
				{
					GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target = Parser.lastPrstPresed;
				}
				
				FarbanjeManager fm  = GameObject.Find("Farbanje").GetComponent<FarbanjeManager>();
				if(Parser.lastCirkonPresed == 3)
				{
					fm.SetPatern("Polica za kupovinu nova_5");
				}
				else
				{
					fm.SetPatern("drugaPolica za kupovinu nova_5");
				}
			}	
		}	
		else if(ShopKarticeManager.pressedShopItem == null)
		{
			// No slot has an open prompt, so this one opens its own.
			ShowBuyHolder();
		}
		else if(ShopKarticeManager.pressedShopItem != this)
		{
			ShopKarticeManager.pressedShopItem.HideBuyHolder();
			ShowBuyHolder();
		}
	}

	public override void setShopItem(object item)
	{			
		// base.setShopItem runs first and clearItem after it, so the old dataItem is dropped
		// before the new one is cast in. The cast throws if item is not a PaternItem.
		base.setShopItem(item);
		
		clearItem();

		dataItem = ((PaternItem)item);					
		
		// Price 0 shows no price text and the bought sprite; any other price shows the number on
		// the price sprite.
		if(dataItem.price == 0)
		{
			cena.text = string.Empty;
			
			// menjamo sprite		
			GetComponent<SpriteRenderer>().sprite = spriteKupljen;
		}
		else
		{
			cena.text = dataItem.price.ToString();
			
			// menjamo sprite		
			GetComponent<SpriteRenderer>().sprite = spriteCena;
		}
		
		// slicica 
		GameObject patern = (GameObject)Object.Instantiate(GameObject.Find("PaternInstanca"));
		
		// The thumbnail is a clone of the scene object PaternInstanca, parented to itemHolder and
		// raised 0.4 units.
		patern.transform.parent = itemHolder.transform;		
		patern.transform.localPosition = new Vector3(0,0.4f,0);	

        // The material gets the item's main color, and its _node_2 texture is scaled to 0.1 and
        // offset by 0.25 per index plus 0.075. For example, texOffsetX 2 and texOffsetY 1 give an
        // offset of (0.575, 0.325).
        patern.transform.FindChild("Quad").GetComponent<Renderer>().material.SetColor("_node_7", dataItem.mainColor);
        patern.transform.FindChild("Quad").GetComponent<Renderer>().material.SetTextureScale("_node_2", new Vector2(0.1f, 0.1f));
        patern.transform.FindChild("Quad").GetComponent<Renderer>().material.SetTextureOffset("_node_2", 
            new Vector2(0.25f*dataItem.texOffsetX + 0.075f, 0.25f * dataItem.texOffsetY + 0.075f));

	}
	
	public override void clearItem()
	{
		// Nulling dataItem first makes clikOnMe ignore this slot from then on.
		dataItem = null;
		base.clearItem();
	}

}

/// <summary>
/// Follows the same flow as ShopItemPatern for StikerItem data; the differences are in how an owned
/// sticker is applied and how the thumbnail is built.
/// </summary>
public class ShopItemStiker : ShopItem
{
	private StikerItem dataItem;

	
	public override void clikOnMe()
	{		
		if(dataItem == null)
			return;		
		
		SoundManager.PlayClick();
		

		
		if((isInBuyMode || dataItem.price == 0))
		{
			// As in the pattern slot, a failed Parser.buyItem leaves the price non-zero, so the
			// sticker is not applied.
			if(dataItem.price != 0 && Parser.buyItem(dataItem.idStiker, dataItem.price))
			{		
				GameObject.Find("Bljesak Gem kupovina").transform.position = new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z-10);
				GameObject.Find("Bljesak Gem kupovina").GetComponent<ParticleSystem>().Emit(1);
				GameObject.Find("Bljesak Gem kupovina").transform.GetChild(0).GetComponent<ParticleSystem>().Emit(100);				
				
				GameObject.Find("Kreditna kartica").GetComponent<Animation>().PlayFromStart("Kreditna kartica placa");
				
				itemHolder.GetComponent<Animation>().PlayFromStart("Kupljen item");
				
				dataItem.price = 0;
				cena.text = string.Empty;
				
				// menjamo sprite		
				GetComponent<SpriteRenderer>().sprite = spriteKupljen;
			}
			
			ShopKarticeManager.pressedShopItem = null;
			isInBuyMode = false;
			
			transform.FindChild("BUY holder").GetComponent<Animation>().SetOnStart("Buy izlazi");
			
			
			base.clikOnMe();
			
			Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Cliknuo sam na thumb stiker!");
			
			if(dataItem.price == 0)
			{
				// The target is found by name from Parser.lastCirkonPresed, so 2 gives
				// StikerInterface_2. StikerManager then receives the dataItem field read back from
				// that same component after SetStiker.
				GameObject.Find("StikerInterface_"+ Parser.lastCirkonPresed).GetComponent<Stiker>().SetStiker(dataItem);
				
				if(Parser.isZoomOut)
				{
					GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target = Parser.lastPrstPresed;
				}					

				StikerManager fm  = GameObject.Find("Farbanje").GetComponent<StikerManager>();
				fm.AddSticker(GameObject.Find("StikerInterface_"+ Parser.lastCirkonPresed).GetComponent<Stiker>().dataItem);
			}
		}	
		else if(ShopKarticeManager.pressedShopItem == null)
		{
			ShowBuyHolder();
		}
		else if(ShopKarticeManager.pressedShopItem != this)
		{
			ShopKarticeManager.pressedShopItem.HideBuyHolder();
			ShowBuyHolder();
		}
	}

	public override void setShopItem(object item)
	{			
		base.setShopItem(item);
		
		clearItem();

		// The cast throws if item is not a StikerItem.
		dataItem = ((StikerItem)item);					
		
		if(dataItem.price == 0)
		{
			cena.text = string.Empty;
			
			// menjamo sprite		
			GetComponent<SpriteRenderer>().sprite = spriteKupljen;
		}
		else
		{
			cena.text = dataItem.price.ToString();
			
			// menjamo sprite		
			GetComponent<SpriteRenderer>().sprite = spriteCena;
		}
		
		// slicica 
		GameObject stiker = (GameObject)Object.Instantiate(GameObject.Find("StikerInstanca"));
		
		// The StikerInstanca clone sits under itemHolder at (0, 0.33, -0.3), is scaled 1.6 on each
		// axis, and shows the same sticker data.
		stiker.transform.parent = itemHolder.transform;		
		stiker.transform.localPosition = new Vector3(0,0.33f,-0.3f);	
		stiker.transform.localScale = new Vector3(1.6f,1.6f,1.6f);
		stiker.GetComponent<Stiker>().SetStiker(dataItem);
	}

	public override void clearItem()
	{
		dataItem = null;
		base.clearItem();
		
		Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Brisemo item!");
	}

}

/// <summary>
/// One row of three slots, whose card number chooses which list entries it shows.
/// </summary>
public class ShopKartica : MonoBehaviour {

	/// <summary>
	/// Set from the parent in Awake. The MyCurrentCardNum setter reads countKartice and thumbCount
	/// from it, so the setter must not run before Awake.
	/// </summary>
	private ShopKarticeManager shopKarticaManager;

	public ShopItem shopItem0;	
	public ShopItem shopItem1;	
	public ShopItem shopItem2;

	/// <summary>
	/// -1 means no card has been shown yet.
	/// </summary>
	private int myCurrentCardNum = -1;
	public int MyCurrentCardNum
	{
		get
		{
			return myCurrentCardNum;
		}
		
		
		// Out-of-range values wrap into 0..countKartice-1. With countKartice 7, -2 becomes 5, -9
		// becomes 5 after two additions, and 9 becomes 2.
		set
		{
			int lastNum = myCurrentCardNum;
			
			myCurrentCardNum = value;	
			

			if(myCurrentCardNum <0)
			{
				while(myCurrentCardNum < 0)				
					myCurrentCardNum = shopKarticaManager.countKartice + myCurrentCardNum;
			}
			else if(myCurrentCardNum >= shopKarticaManager.countKartice)
			{
				myCurrentCardNum = myCurrentCardNum % shopKarticaManager.countKartice;
			}		
			
			// The slots are refilled only when the wrapped number changed or SetStartNum forced a
			// refill.
			if(lastNum != myCurrentCardNum || isSetStartNum)
			{				
				// Slot k shows entry card*thumbCount+k. With thumbCount 3 and card 2 that is
				// entries 6, 7 and 8; if the list holds 7 entries, slot 0 gets entry 6 and the
				// other two are cleared.
				if(myCurrentCardNum * shopKarticaManager.thumbCount < ModeManager.listCurrentModeItems.Count)
				{
					object item = ModeManager.listCurrentModeItems[myCurrentCardNum * shopKarticaManager.thumbCount];

					shopItem0.setShopItem(item);
				}
				else
				{
					shopItem0.clearItem();
				}

				if(myCurrentCardNum * shopKarticaManager.thumbCount+1 < ModeManager.listCurrentModeItems.Count)
				{
					object item = ModeManager.listCurrentModeItems[myCurrentCardNum * shopKarticaManager.thumbCount+1];
					shopItem1.setShopItem(item);
				}
				else
				{
					shopItem1.clearItem();
				}
				
				if(myCurrentCardNum * shopKarticaManager.thumbCount+2 < ModeManager.listCurrentModeItems.Count)
				{
					object item = ModeManager.listCurrentModeItems[myCurrentCardNum * shopKarticaManager.thumbCount+2];					
					shopItem2.setShopItem(item);					
				}
				else
				{
					shopItem2.clearItem();
				}
				
				// The forced refill is used up after one pass.
				isSetStartNum = false;
			}		
		}
	}

	void Awake()
	{		
		// The row expects a ShopKarticeManager on its parent object.
		shopKarticaManager = transform.parent.gameObject.GetComponent<ShopKarticeManager>();
	}
	
	/// <summary>
	/// Set by SetStartNum so that the next setter call refills the slots.
	/// </summary>
	private bool isSetStartNum = false;

	/// <summary>
	/// All three slots are nulled first, so an unknown category leaves them null. Otherwise each
	/// child slot is fetched as that category's ShopItem subclass.
	/// </summary>
	public void SetTypeThumb(string category)
	{
		shopItem0 = null;
		shopItem1 = null;
		shopItem2 = null;

		Debug.Log("category = "+category);
		switch(category)
		{
		case "CIRKONI":
			shopItem0 = transform.FindChild("Predmet za kupovinu1").GetComponent<ShopItemCirkon>();
			shopItem1 = transform.FindChild("Predmet za kupovinu2").GetComponent<ShopItemCirkon>();
			shopItem2 = transform.FindChild("Predmet za kupovinu3").GetComponent<ShopItemCirkon>();		
			break;
		case "JEWELS":
			shopItem0 = transform.FindChild("Predmet za kupovinu1").GetComponent<ShopItemJewel>();
			shopItem1 = transform.FindChild("Predmet za kupovinu2").GetComponent<ShopItemJewel>();
			shopItem2 = transform.FindChild("Predmet za kupovinu3").GetComponent<ShopItemJewel>();		
			break;
		case "LAKOVI":
			shopItem0 = transform.FindChild("Predmet za kupovinu1").GetComponent<ShopItemLak>();
			shopItem1 = transform.FindChild("Predmet za kupovinu2").GetComponent<ShopItemLak>();
			shopItem2 = transform.FindChild("Predmet za kupovinu3").GetComponent<ShopItemLak>();		
			break;
		case "STICKERS":
			shopItem0 = transform.FindChild("Predmet za kupovinu1").GetComponent<ShopItemStiker>();
			shopItem1 = transform.FindChild("Predmet za kupovinu2").GetComponent<ShopItemStiker>();
			shopItem2 = transform.FindChild("Predmet za kupovinu3").GetComponent<ShopItemStiker>();		
			break;
		case "PATERNS":
			shopItem0 = transform.FindChild("Predmet za kupovinu1").GetComponent<ShopItemPatern>();
			shopItem1 = transform.FindChild("Predmet za kupovinu2").GetComponent<ShopItemPatern>();
			shopItem2 = transform.FindChild("Predmet za kupovinu3").GetComponent<ShopItemPatern>();		
			break;
		}
	}
	
	public void SetLanguage()
	{
		// Slots that have not been typed yet are typed from ModeManager.mode before use.
		if(shopItem0 == null)
		{
			SetTypeThumb(ModeManager.mode);
		}
		
		// Starts a coroutine named SetLanguage on each slot, by name.
		shopItem0.StartCoroutine("SetLanguage");
		shopItem1.StartCoroutine("SetLanguage");
		shopItem2.StartCoroutine("SetLanguage");
	}

	public void ClearThumb()
	{
		shopItem0.clearItem();
		shopItem1.clearItem();
		shopItem2.clearItem();
	}
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Waits the given number of seconds, then one frame at a time until Awake has set the manager.
	/// </summary>
	public IEnumerator SetStartNum(float wait)
	{
		yield return new WaitForSeconds(wait);		
		
		while(shopKarticaManager == null) yield return null;
		
		// Resetting to -1 and raising the flag makes the setter refill all three slots.
		myCurrentCardNum = -1;
		isSetStartNum = true;

		// The start card is the number after the first underscore in the object name, so Holder
		// kupovina red_3 gives 3. A name with no underscore, or with no number after it, throws.
		string[] imena = gameObject.name.Split(new string[]{"_"},System.StringSplitOptions.None);
		
		MyCurrentCardNum = int.Parse(imena[1]);		
	}

	// Update is called once per frame
	void Update () {

		// A slot of this row whose buy prompt is open is closed once the row's local y leaves the
		// band from -2.3 to 3.
		if(shopItem0 != null && shopItem1 != null && shopItem2 != null && ShopKarticeManager.pressedShopItem != null)
		{
			if(transform.localPosition.y > 3f || transform.localPosition.y < -2.3f)
			{
				if(ShopKarticeManager.pressedShopItem == shopItem0 || ShopKarticeManager.pressedShopItem == shopItem1 || ShopKarticeManager.pressedShopItem == shopItem2)
				{
					ShopKarticeManager.pressedShopItem.HideBuyHolder();
					ShopKarticeManager.pressedShopItem = null;
				}
			}						
		}			
	}

	
}
