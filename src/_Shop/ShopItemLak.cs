/*
 * Shop thumbnail for a nail polish: it shows a polish bottle clone with the item's colour, finish
 * material and bottle and cap meshes, and a tap buys it or paints with it. Unlike the other shop
 * items, setShopItem keeps an existing bottle clone and only restyles it. The buy flow is the
 * same: price 0 applies on one tap, and priced items open the buy panel first and are bought on
 * the next tap.
 */
using UnityEngine;

public class ShopItemLak : ShopItem 
{
    private LakItem dataItem;
    public override void clikOnMe()
    {
        if (dataItem == null)
        {
            return;
        }
        SoundManager.PlayClick();
        if (isInBuyMode || dataItem.price == 0)
        {
            // Buys only in buy mode with a non-zero price. Success sets price to 0, so the polish
            // is applied below in the same tap.
            if (dataItem.price != 0 && Parser.buyItem(dataItem.idLak, dataItem.price))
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
            // The reset and shop close happen even when buyItem fails. The price then stays
            // non-zero and nothing is painted.
            ShopKarticeManager.pressedShopItem = null;
            isInBuyMode = false;
            transform.FindChild("BUY holder").GetComponent<Animation>().SetOnStart("Buy izlazi");
            base.clikOnMe();
            
            Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Cliknuo sam na thumb Lakovi!");
            if (dataItem.price == 0)
            {
                // Reads the bottle from itemHolder's first child, so it relies on setShopItem
                // having placed the clone there. FarbanjeManager gets the bottle's lacquer, glass
                // and cap materials, then the colour and type.
                farbanjeManager.ChangeMeshBocica(dataItem,itemHolder.transform.GetChild(0).FindChild("ChinaGlazeLak").GetComponent<Renderer>().material,
                                                            itemHolder.transform.GetChild(0).FindChild("ChinaGlazeStaklo").GetComponent<Renderer>().material,
                                                            itemHolder.transform.GetChild(0).FindChild("poklopac").GetComponent<Renderer>().material);
                farbanjeManager.ChangeColor(dataItem.mainColor, dataItem.type);
            }
        }
        else if (ShopKarticeManager.pressedShopItem == null)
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
        GameObject bocica;
        // Instantiate names copies with a (Clone) suffix. When the first child is already that
        // bottle, it is reused and clearItem is skipped, instead of destroying and rebuilding it.
        if (itemHolder.transform.childCount != 0 && itemHolder.transform.GetChild(0).name == "LAK za instancu(Clone)")
        {
            bocica = itemHolder.transform.GetChild(0).gameObject;
        }
        else
        {
            // Otherwise the old contents are cleared and a new bottle is cloned from the template.
            clearItem();
             bocica = (GameObject)Instantiate(GameObject.Find("LAK za instancu"));
             bocica.transform.parent = itemHolder.transform;
             bocica.transform.localPosition = new Vector3(0f, 0.9f, -0.5f);
            bocica.transform.localScale = new Vector3(.75f, .75f, .75f);
        }
        dataItem = (LakItem)item;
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
        // The lacquer material is chosen by type, as Material/Lak_ followed by the type name.
        Material materialLak = (Material)Resources.Load("Material/Lak_" + dataItem.type);
        bocica.transform.FindChild("ChinaGlazeLak").GetComponent<Renderer>().material = materialLak;
        // Only the exact type "regular" gets the regular cap. Any other type gets the glitter cap.
        if(dataItem.type == "regular")
        {
            Material materialPoklopac = (Material)Resources.Load("Material/lorealpoklopac_regular_11");
            bocica.transform.FindChild("poklopac").GetComponent<Renderer>().material = materialPoklopac;
        }
        else
        {
            Material materialPoklopac = (Material)Resources.Load("Material/lorealpoklopac_glitter");
            bocica.transform.FindChild("poklopac").GetComponent<Renderer>().material = materialPoklopac;
        }
        // The colour is set after the material is assigned, because assigning the material
        // afterwards would replace it. Renderer.material makes a per-bottle copy, so the template
        // keeps its colour.
        bocica.transform.FindChild("ChinaGlazeLak").GetComponent<Renderer>().material.SetColor("_BaseColor", dataItem.mainColor);
        
        // The lacquer and glass meshes both come from Parser using the same key, meshBocica.
        bocica.transform.FindChild("ChinaGlazeLak").GetComponent<MeshFilter>().mesh = Parser.GetMeshLak(dataItem.meshBocica);
        bocica.transform.FindChild("ChinaGlazeStaklo").GetComponent<MeshFilter>().mesh = Parser.GetMeshStaklo(dataItem.meshBocica);
        // meshPoklopac is stored as text and must parse as an integer. int.Parse throws on
        // anything else.
        bocica.transform.FindChild("poklopac").GetComponent<MeshFilter>().mesh = Parser.getMeshPoklopca(int.Parse(dataItem.meshPoklopac));
    }

    public override void clearItem()
    {
        dataItem = null;
        base.clearItem();
    }
}
