/*
 * Base behaviour for one shop thumbnail: it caches its price label, item holder and buy panel plus
 * shared scene objects, and runs the two-step buy flow. ShowBuyHolder opens the panel and records
 * this item in the static ShopKarticeManager.pressedShopItem, which lets subclasses close a
 * previously opened item's panel first. Subclasses override setShopItem to fill the thumbnail,
 * calling this base to reset the panel. They also override clikOnMe to buy or apply the item,
 * calling this base to close the shop.
 */
using UnityEngine;
using System.Collections;

public class ShopItem : MonoBehaviour 
{
    protected TextMesh cena;
    protected GameObject buyHolder;
    protected GameObject itemHolder;
    protected FarbanjeManager farbanjeManager;
    protected Transform rhinstoneMesh;
    protected Transform ringsMesh;
    public bool isInBuyMode = false;
    protected Sprite spriteCena;
    protected Sprite spriteKupljen;

    public virtual void clikOnMe()
    {
        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Cliknuo sam na thumb!");
        // The shop closes half a second after the tap rather than at once.
        Invoke("HideScroll", 0.5f);
    }

    void HideScroll()
    {
        GameObject.Find("Ceo SHOP").GetComponent<Animation>().PlayFromEnd("SHOP izlazi");
    }

    public virtual void setShopItem(object item)
    {
        buyHolder.GetComponent<Animation>().SetOnStart("Buy izlazi");
        isInBuyMode = false;
        
    }

    public virtual void clearItem()
    {
        cena.text = string.Empty;

        // Destroy takes effect at the end of the frame, so the old children still exist until
        // then.
        foreach (Transform child in itemHolder.transform)
        {
            GameObject.Destroy(child.gameObject);
        }
    }

    public void ShowBuyHolder()
    {
        Debug.Log("ShowBuyHolder : " + gameObject.name);
        isInBuyMode = true;
        // The field is static, so only one item at a time is recorded as having its panel open.
        ShopKarticeManager.pressedShopItem = this;
        transform.FindChild("BUY holder").GetComponent<Animation>().PlayFromStart("Buy izlazi");
    }

    public void HideBuyHolder()
    {
        Debug.Log("HideBuyHolder : " + gameObject.name);
        isInBuyMode = false;
        transform.FindChild("BUY holder").GetComponent<Animation>().PlayFromEnd("Buy izlazi");
    }

    void Awake()
    {
        // Children and scene objects are found by name. setShopItem and clearItem in every
        // subclass rely on these references.
        itemHolder = transform.FindChild("ItemHolder").gameObject;
        buyHolder = transform.FindChild("BUY holder").gameObject;
        cena = buyHolder.transform.FindChild("Cena").GetComponent<TextMesh>();
        farbanjeManager = GameObject.Find("Farbanje").GetComponent<FarbanjeManager>();
        rhinstoneMesh = GameObject.Find("RhinestonesMesh").transform;
        ringsMesh = GameObject.Find("RingsMesh").transform;
        spriteCena = GameObject.Find("Predmet za kupovinu Cena").GetComponent<SpriteRenderer>().sprite;
        spriteKupljen = GameObject.Find("Predmet za kupovinu Kupljen").GetComponent<SpriteRenderer>().sprite;
    }

    IEnumerator SetLanguage()
    {
        // Jumps the panel clip to its start, lets LanguageManager set the buy label, waits one
        // frame, then jumps the clip to its end.
        transform.FindChild("BUY holder").GetComponent<Animation>().SetOnStart("Buy izlazi");
        GameObject.Find("LanguageManager").GetComponent<LanguageManager>().SetBuyItemShop(buyHolder.transform.FindChild("BUY ?").GetChild(0).gameObject);

        yield return null;

        transform.FindChild("BUY holder").GetComponent<Animation>().SetOnEnd("Buy izlazi");
    }
}
