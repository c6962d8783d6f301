/*
 * Shows one store product and sends its purchase. SetData caches the child widgets, keeps the
 * product and a callback, and fills in name, price, currency icon and count. It also picks the
 * icon: items come from the ItemIcon sprite pack, and everything else comes from the CharIcon pack
 * with "_icon" added to the name. BuyItem uses the stored product to choose a PVP purchase or a
 * normal one, passes a list holding this product's ID and the stored callback, then shows the
 * waiting window. SetData must therefore run before BuyItem.
 */
using UnityEngine;
using Galtevio.Utils;
using System.Collections.Generic;
using ServerUtils.VO;

public class StoreItem : MonoBehaviour
{
    private UISprite itemDiscount;
    private UI2DSprite itemIcon;
    private UISprite debrisMask;
    private UILabel itemName;
    private UILabel itemPrice;
    private UISprite itemPriceIcon;
    /// <summary>
    /// Rebuilt on each SetData so it holds exactly one entry, this product's ID, because the
    /// purchase calls take a list.
    /// </summary>
    List<string> itemKey;
    /// <summary>
    /// Only passed on to the purchase call; nothing in this class invokes it.
    /// </summary>
    private HttpStringDelegate callBackFunc;
    ProductVOExt m_VO;
    private UILabel itemCount;

    private void SetReference()
    {
        if (itemDiscount == null)
        {
            itemDiscount = transform.FindChild("Discount").GetComponent<UISprite>();
        }
        if (itemIcon == null)
        {
            itemIcon = transform.FindChild("Background/Icon").GetComponent<UI2DSprite>();
        }
        if (debrisMask == null)
        {
            debrisMask = transform.FindChild("Background/Mask").GetComponent<UISprite>();
        }
        if (itemName == null)
        {
            itemName = transform.FindChild("Name").GetComponent<UILabel>();
        }
        if (itemPrice == null)
        {
            itemPrice = transform.FindChild("Price/Number").GetComponent<UILabel>();
        }
        if (itemPriceIcon == null)
        {
            itemPriceIcon = transform.FindChild("Price/Icon").GetComponent<UISprite>();
        }
        if (itemCount == null)
        {
            itemCount = transform.FindChild("Count").GetComponent<UILabel>();
        }
    }

    public void SetData(ProductVOExt vo, HttpStringDelegate callBackF)
    {
        SetReference();
        m_VO = vo;
        itemName.text = vo.ProductName;
        itemPriceIcon.spriteName = vo.GetCurrencyIcon();
        itemPrice.text = vo.Price.ToString();
        itemPrice.color = Color.yellow;
        itemCount.text = "x" + vo.Count;
        itemKey = new List<string>();
        itemKey.Clear();
        itemKey.Add(vo.ProductID);
        callBackFunc = callBackF;

        // Turned off first so that a row reused for another product does not keep the mask left by
        // a player-debris product.
        debrisMask.enabled = false;
        if (vo.IsProductTypeItem())
        {
            setItemIcon(vo.Icon);
        }
        else
        {
            if (vo.IsProductTypePlayerDebris())
            {
                debrisMask.enabled = true;
            }
            // Non-item products look up a suffixed name, so an Icon of P01 looks up P01_icon in
            // the character pack.
            setPlayerPohto(vo.Icon + "_icon");
        }
    }

    private void setItemIcon(string iconName)
    {
        // The sprite pack prefab is loaded from Resources on every call, not cached.
        SpritePack sp = ((GameObject)Resources.Load("OfflineData/ItemIcon")).GetComponent<SpritePack>();
        Sprite tmpSprite = (sp.GetSprite(iconName) != null) ? sp.GetSprite(iconName) : null;
        if (tmpSprite != null)
        {
            itemIcon.nextSprite = tmpSprite;
        }
        else
        {
            // When the name is not in the pack, the icon gets the sprite that RandomSpriteName
            // returns instead of being left empty.
            itemIcon.nextSprite = sp.RandomSpriteName();
        }
    }

    private void setPlayerPohto(string iconName)
    {
        SpritePack sp = ((GameObject)Resources.Load("OfflineData/CharIcon")).GetComponent<SpritePack>();
        Sprite tmpSprite = (sp.GetSprite(iconName) != null) ? sp.GetSprite(iconName) : null;
        if (tmpSprite != null)
        {
            itemIcon.nextSprite = tmpSprite;
        }
        else
        {
            itemIcon.nextSprite = sp.RandomSpriteName();
        }
    }

    public void BuyItem()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "BuyItem");
        if (m_VO.IsStoreTypePVP())
        {
            XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "pvp_BuyItem");
            XMain.instance.usrMgr.PVPPurchase(itemKey, callBackFunc);
        }
        else
        {
            XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "normal_BuyItem");
            XMain.instance.usrMgr.Purchase(itemKey, callBackFunc);
        }
        XMain.instance.m_waitForServerWindow.Show();
    }
}
