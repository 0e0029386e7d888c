/*
 * Shop thumbnail for a rhinestone: it shows a copy of the rhinestone template with the item's mesh
 * and colour, and a tap buys or applies it. Free or owned items (price 0) apply on one tap. Priced
 * items need a first tap to open the buy panel and a second to buy through Parser.buyItem.
 */
using UnityEngine;

public class ShopItemCirkon : ShopItem 
{
    private CirkonItem dataItem;

    public override void clikOnMe()
    {
        // Empty slots ignore taps.
        if (dataItem == null)
        {
            return;
        }
        SoundManager.PlayClick();
        // Example: a 50-coin item first opens the panel. The second tap, now in buy mode, calls
        // Parser.buyItem with its id and 50.
        if (isInBuyMode || dataItem.price == 0)
        {
            if (dataItem.price != 0 && Parser.buyItem(dataItem.idCirkon, dataItem.price))
            {
                GameObject.Find("Bljesak Gem kupovina").transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 10);
                GameObject.Find("Bljesak Gem kupovina").GetComponent<ParticleSystem>().Emit(1);
                GameObject.Find("Bljesak Gem kupovina").transform.GetChild(0).GetComponent<ParticleSystem>().Emit(100);
                GameObject.Find("Kreditna kartica").GetComponent<Animation>().PlayFromStart("Kreditna kartica placa");
                itemHolder.GetComponent<Animation>().PlayFromStart("Kupljen item");
                // Setting the price to 0 locally marks the item as owned, so the check below
                // applies it in the same tap.
                dataItem.price = 0;
                cena.text = string.Empty;
                GetComponent<SpriteRenderer>().sprite = spriteKupljen;
            }
            // Buy state is reset and the shop closed whether or not the purchase succeeded. A
            // failed purchase leaves the price unchanged, so nothing is applied.
            ShopKarticeManager.pressedShopItem = null;
            isInBuyMode = false;
            transform.FindChild("BUY holder").GetComponent<Animation>().SetOnStart("Buy izlazi");
            base.clikOnMe();
            Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Cliknuo sam na thumb cirkoni!");
            if (dataItem.price == 0)
            {
                // Applies the item to the rhinestone slot numbered by Parser.lastCirkonPresed,
                // then passes that slot's data to StikerManager.
                GameObject.Find("Rhinestone_" + Parser.lastCirkonPresed.ToString()).GetComponent<Cirkon>().SetCirkon(dataItem);
                if (Parser.isZoomOut)
                {
                    GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target = Parser.lastPrstPresed;
                }
                StikerManager stm = GameObject.Find("Farbanje").GetComponent<StikerManager>();
                stm.AddCirkon(GameObject.Find("Rhinestone_" + Parser.lastCirkonPresed.ToString()).GetComponent<Cirkon>().dataItem);
            }
        }
        else if (ShopKarticeManager.pressedShopItem == null)
        {
            ShowBuyHolder();
        }
        else if (ShopKarticeManager.pressedShopItem != this)
        {
            // Another item's panel is closed before this one opens, keeping a single open panel.
            ShopKarticeManager.pressedShopItem.HideBuyHolder();
            ShowBuyHolder();
        }
    }

    public override void setShopItem(object item)
    {
        base.setShopItem(item);
        clearItem();
        // The cast requires a CirkonItem. dataItem is assigned after clearItem, which sets it to
        // null.
        dataItem = (CirkonItem)item;
        if (dataItem.price == 0)
        {
            cena.text = string.Empty;
            GetComponent<SpriteRenderer>().sprite = spriteKupljen;
        }
        else
        {
            cena.text = dataItem.price.ToString();
            GetComponent<SpriteRenderer>().sprite = spriteCena;
        }
        GameObject item_instanca = (GameObject)Instantiate(GameObject.Find("RhinestonesInstanca"));
        
        item_instanca.transform.parent = itemHolder.transform;
        item_instanca.transform.localPosition = new Vector3(0f, 0.4f, 0f);
        item_instanca.transform.FindChild("Rhinestone").GetComponent<MeshFilter>().mesh = rhinstoneMesh.FindChild(dataItem.mesh).GetComponent<MeshFilter>().mesh;
        // Renderer.material gives this clone its own material copy, so the colour does not change
        // the template.
        item_instanca.transform.FindChild("Rhinestone").GetComponent<Renderer>().material.SetColor("_BaseColor", dataItem.baseColor);
    }

    public override void clearItem()
    {
        dataItem = null;
        base.clearItem();
        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Brisemo item!");
    }
}
