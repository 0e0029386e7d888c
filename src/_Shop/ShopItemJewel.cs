/*
 * Shop thumbnail for a ring: it builds a copy of the ring template with the item's mesh, three
 * materials and its first rhinestone if it has one, and a tap buys or applies it. The buy flow
 * matches the other shop items. Price 0 applies on one tap. A priced item opens the buy panel
 * first and is bought on the next tap.
 */
using UnityEngine;

public class ShopItemJewel : ShopItem
{
    private JewelItem dataItem;

    public override void clikOnMe()
    {
        if (dataItem == null)
        {
            return;
        }
        SoundManager.PlayClick();
        if (isInBuyMode || dataItem.price == 0)
        {
            // The purchase runs only in buy mode with a non-zero price. On success the flash, card
            // animation and owned sprite play, and price 0 marks the ring as owned.
            if (dataItem.price != 0 && Parser.buyItem(dataItem.idJewel, dataItem.price))
            {
                GameObject.Find("Bljesak Gem kupovina").transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 10);
                GameObject.Find("Bljesak Gem kupovina").GetComponent<ParticleSystem>().Emit(1);
                GameObject.Find("Bljesak Gem kupovina").transform.GetChild(0).GetComponent<ParticleSystem>().Emit(100);
                GameObject.Find("Kreditna kartica").GetComponent<Animation>().PlayFromStart("Kreditna kartica placa");
                itemHolder.GetComponent<Animation>().PlayFromStart("Kupljen item");
                dataItem.price = 0;
                cena.text = string.Empty;
                GetComponent<SpriteRenderer>().sprite = spriteKupljen;
            }
            // The reset happens on every tap that reaches here, so a failed purchase still closes
            // the shop without applying the ring.
            ShopKarticeManager.pressedShopItem = null;
            isInBuyMode = false;
            transform.FindChild("BUY holder").GetComponent<Animation>().SetOnStart("Buy izlazi");
            base.clikOnMe();

            
            Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Cliknuo sam na thumb Jewel!");
            if (dataItem.price == 0)
            {
                // The ring goes to the interface slot numbered by Parser.lastCirkonPresed, and
                // then the jewel command holder is shown.
                GameObject.Find("RingInterface_" + Parser.lastCirkonPresed.ToString()).GetComponent<Jewel>().SetJewel(dataItem);
                GameObject.Find("Interfejs kamera").GetComponent<Interfejs>().ShowHolderJewelComand();
            }
            
            
        }
        else if (ShopKarticeManager.pressedShopItem == null)
        {
            ShowBuyHolder();
        }
        else if (ShopKarticeManager.pressedShopItem != this)
        {
            // Closes the other item's panel first. When pressedShopItem is this item but it is not
            // in buy mode, none of the branches runs.
            ShopKarticeManager.pressedShopItem.HideBuyHolder();
            ShowBuyHolder();
        }
    }

    public override void setShopItem(object item)
    {
        base.setShopItem(item);
        clearItem();
        dataItem = (JewelItem)item;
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
        GameObject item_instanca = (GameObject)Instantiate(GameObject.Find("RingInstanca"));
        item_instanca.transform.parent = itemHolder.transform;
        // The local offset and 0.65 scale place the ring clone inside the item holder.
        item_instanca.transform.localPosition = new Vector3(0.068828f, 0.6355476f, -0.8609229f);
        item_instanca.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
        // Materials load from Resources/Material using the names in the item. Array order 0, 1, 2
        // matters, since each material slot applies to the submesh with the same index.
        Material m0 = (Material)Resources.Load("Material/" + dataItem.materialDragulj0);
        Material m1 = (Material)Resources.Load("Material/" + dataItem.materialDragulj1);
        Material m2 = (Material)Resources.Load("Material/" + dataItem.materialDragulj2);
        Material[] materialArray = { m0, m1, m2 };
        item_instanca.transform.FindChild("RingWithStone").GetComponent<MeshFilter>().mesh = ringsMesh.FindChild(dataItem.mesh).GetComponent<MeshFilter>().mesh;
        item_instanca.transform.FindChild("RingWithStone").GetComponent<MeshRenderer>().materials = materialArray;
        // Only the first rhinestone in listCirkon is shown on the thumbnail. With an empty list,
        // the Rhinestone renderer is turned off so the template's stone is hidden.
        if(dataItem.listCirkon.Count > 0)
        {
            CirkonItem ci = dataItem.listCirkon[0];
            // The stone's mesh comes from the RhinestonesMesh child named by the rhinestone item,
            // as in the rhinestone thumbnail.
            item_instanca.transform.FindChild("Rhinestone").GetComponent<MeshFilter>().mesh = GameObject.Find("RhinestonesMesh").transform.FindChild(ci.mesh).GetComponent<MeshFilter>().mesh;
            item_instanca.transform.FindChild("Rhinestone").GetComponent<Renderer>().material.SetColor("_BaseColor", ci.baseColor);
            item_instanca.transform.FindChild("Rhinestone").GetComponent<Renderer>().enabled = true;
        }
        else
        {
            item_instanca.transform.FindChild("Rhinestone").GetComponent<Renderer>().enabled = false;
        }
    }

    public override void clearItem()
    {
        dataItem = null;
        base.clearItem();
        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Brisemo item!");
    }
}
