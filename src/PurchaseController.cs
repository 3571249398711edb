/*
 * Runs in-app purchases through static state. A lazily built catalog maps each game item name to a
 * store id, a fallback price, a reward type and a reward count. Prices come from the product table
 * PurchasePlugin returns, looked up by bundle id plus "." plus the catalog id, all lowercased.
 * BuyItem stores the item name in purchasingProduct and starts the store purchase.
 * OnItemBuySuccess later reads that name, logs an analytics event and grants coins, bonus items,
 * weapons, videos or ad removal. RestoreItem maps a restored store id back to a catalog entry and
 * reuses the same grant path.
 */
using System.Collections;
using UnityEngine;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;

public class PurchaseController : MonoBehaviour
{
    /// <summary>
    /// Reward kinds stored under each catalog entry's "type" key. OnItemBuySuccess switches on
    /// them, and none is what GetItemType returns for a name missing from the catalog.
    /// </summary>
    public enum PURCHASE_PRODUCT_TYPE
    {
        none,
        coins,
        pack,
        weapon_unlock,
        weapon_unlockMashineGun,
        ads_remove,
        video_unlock
    }

    /// <summary>
    /// BuyItem sets this just before handing off to the store. While it is true, BuyItem refuses to
    /// start another purchase and returns false.
    /// </summary>
    public static bool isBuyInProgress = false;
    /// <summary>
    /// Store product table keyed by lowercased store id, whose values are shown as prices. It stays
    /// null until PurchasePlugin returns a table, so GetHashProduct fetches again on each call
    /// until then.
    /// </summary>
    private static Hashtable productsHash = null;
    /// <summary>
    /// Cache behind appBoudelID; an empty string means the bundle id has not been read yet.
    /// </summary>
    private static string _appBoudelID = string.Empty;

	
    /// <summary>
    /// Bundle id used as the prefix of every store id. It is read once and cached, and one
    /// particular bundle id is swapped for another before caching, so that build uses the other
    /// build's store ids. If the read yields an empty string, it is read again on the next access.
    /// </summary>
    private static string appBoudelID
    {
        get {
			
            if (_appBoudelID == string.Empty) {
                _appBoudelID = AppVersion.BundleId();
                if (_appBoudelID == "com.zalrizo.redfox") {
                    _appBoudelID = "com.zalrizo.duckdestroyer";
                            }
            }
            return _appBoudelID;
        }
    }

    /// <summary>
    /// Returns the store's price text when the store table has the item, otherwise "US$" followed
    /// by the catalog fallback. For example, ITEM_MONEY_2 with no store table gives "US$" plus
    /// 1.99f formatted as text. With no catalog entry the fallback is just "US$". GetHashProduct
    /// runs first so the catalog is built before GetItemDefaultValue reads it.
    /// </summary>
    public static string GetItemCost(string productName)
    {
        GetHashProduct();
        string result = "US$" + GetItemDefaultValue(productName);

        if (productsHash == null)
            return result;
		
        productName = GetItemStoreName(productName);

        if (!productsHash.Contains(productName))
            return result;

        result = productsHash[productName].ToString();

        return result;
    }


    public static void RestorePurchase()
    {
        PurchasePlugin.Restore();
    }

    /// <summary>
    /// Grants a restored product. It removes the bundle id and dot, then compares the rest with
    /// each catalog id lowercased, so "&lt;bundle id&gt;.ads_remove" matches the "ads_Remove"
    /// entry. The incoming name is not lowercased, so it must already be lowercase to match. The
    /// first match becomes purchasingProduct and is granted through OnItemBuySuccess; no match
    /// grants nothing.
    /// </summary>
    public static void RestoreItem(string itemName)
    {
        OnInit();
        itemName = itemName.Replace(appBoudelID + ".", string.Empty);

        foreach (DictionaryEntry tempHash in itemsInfo)
        {
            Hashtable productHash = tempHash.Value as Hashtable;
            string id = productHash["id"].ToString();
            id = id.ToLower();
            if (id == itemName)
            {
                purchasingProduct = tempHash.Key as string;
                OnItemBuySuccess();
                break;
            }
        }
    }

    /// <summary>
    /// Starts a store purchase for a catalog item name and returns whether it was handed to the
    /// plugin. It returns false if a purchase is already running, and also, after showing an error
    /// message, if the store table can't be loaded or lacks the item's store id.
    /// </summary>
    public static bool BuyItem(string productName)
    {
        if (isBuyInProgress)
            return false;

        OnInit();
      
        GetHashProduct();
        if (productsHash == null)
        {
            AppVersion.ShowMessage("Error", "No network connection");
            return false;
        }

        // Keeps the catalog name rather than the store id, so OnItemBuySuccess can look up the
        // reward. It is stored even if the check below then fails.
        purchasingProduct = productName;
        productName = GetItemStoreName(productName);
        productName = productName.ToLower();
        if (!productsHash.Contains(productName))
        {
            AppVersion.ShowMessage("Error", "No network connection");
            return false;
        }

        // Set only after every check passes, so a rejected request doesn't block later ones.
        isBuyInProgress = true;

        PurchasePlugin.Buy(productName); 
       
        return true;
    }

    #region Load Hash Product_ids
    /// <summary>
    /// Loads the store product table once; a null result leaves productsHash null, so the next
    /// caller tries again. OnInit runs here, so every caller of this method also has the catalog
    /// ready.
    /// </summary>
    private static void GetHashProduct()
    {
        OnInit();

        if (productsHash != null)
            return;

        productsHash = PurchasePlugin.getProducts();
    }

    #endregion

    /// <summary>
    /// Type of the item last stored in purchasingProduct by BuyItem or RestoreItem; none when that
    /// name isn't in the catalog.
    /// </summary>
    public static PURCHASE_PRODUCT_TYPE GetPurchaseType()
    {
        return GetItemType(purchasingProduct);
    }

    /// <summary>
    /// Adds the pack's catalog count to the bonus item named by replacing "Pack" with "Bonus" in
    /// the item name, so a name "XPack" updates "XBonus". It then sets that bonus item's status to
    /// NEED_BUY. For ITEM_PACK_MAGNET the count added is 25.
    /// </summary>
    private static void bonusPackBuy(string productName)
    {
        int count = Convert.ToInt32(GetItemBuyCount(productName));
        string itemName = productName.Replace("Pack", "Bonus");
        Config.SetItemBuyCount(itemName, Config.GetItemBuyCount(itemName) + count);
        Config.SetWeaponStatus(itemName, WEAPON_STATUS.NEED_BUY);
    }

    /// <summary>
    /// Adds the catalog coin count, for example 7500 for ITEM_MONEY_3. When the main resource menu
    /// exists, the coins go through its FullCoinsCount; otherwise they are added straight to
    /// Config.
    /// </summary>
    private static void coinsBuy(string productName)
    {
        int count = Convert.ToInt32(GetItemBuyCount(productName));
        if (ResourceMenu_Main.instantiate != null)
            ResourceMenu_Main.FullCoinsCount += count;
        else
            Config.increaseFullCoinsCount(count);
    }

    /// <summary>
    /// Clears the locked flag on each listed movie and records the unlock in Config.isVideoUnlock.
    /// </summary>
    public static void videoUnlock()
    {
        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FARM_MAIN, false);
        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_HONEY, false);
        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_FIELD, false);
        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_MUDAK, false);
        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_WELL, false);
        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_TELEPORT_WINTER, false);
        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_WINTER_MAIN, false);
        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_WINTER_ELECTRO, false);
        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_WINTER_GIFT, false);
        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_WINTER_SNOWGUN, false);
        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_WINTER_SNOWMAN, false);

        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_TELEPORT_SPACE, false);
        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_SPACE_MAIN, false);
        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_SPACE_PROFESOR, false);
        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_SPACE_WORMS, false);
        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_SPACE_COSMOGUN, false);
        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_SPACE_CAVE, false);

        Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_MIDDLEAGE_MAIN, false);

        Config.isVideoUnlock = true;
    }

    /// <summary>
    /// Sets only ITEM_WEAPON_PISTOLS_UPDATE to BUY. weaponUnlock sets that weapon too, which is why
    /// it also raises isWeaponMashineGunUnlock.
    /// </summary>
    public static void weaponUnlockMashineGun()
    {
        Config.SetWeaponStatus(Config.ITEM_WEAPON_PISTOLS_UPDATE, WEAPON_STATUS.BUY);
        Config.isWeaponMashineGunUnlock = true;
    }

    /// <summary>
    /// Sets every listed weapon to BUY and raises both unlock flags, since the list includes the
    /// weapon the machine-gun purchase grants.
    /// </summary>
    public static void weaponUnlock()
    {
        Config.SetWeaponStatus(Config.ITEM_WEAPON_ROGATKA, WEAPON_STATUS.BUY);
        Config.SetWeaponStatus(Config.ITEM_WEAPON_PISTOLS, WEAPON_STATUS.BUY);
        Config.SetWeaponStatus(Config.ITEM_WEAPON_SHOTGUN, WEAPON_STATUS.BUY);
        Config.SetWeaponStatus(Config.ITEM_WEAPON_DOUBLE_SHOTGUN, WEAPON_STATUS.BUY);
        Config.SetWeaponStatus(Config.ITEM_WEAPON_UZI, WEAPON_STATUS.BUY);
        Config.SetWeaponStatus(Config.ITEM_WEAPON_RIFLE, WEAPON_STATUS.BUY);
        Config.SetWeaponStatus(Config.ITEM_WEAPON_GRANAGE_GUN, WEAPON_STATUS.BUY);
        Config.SetWeaponStatus(Config.ITEM_WEAPON_ELECTRO, WEAPON_STATUS.BUY);
        Config.SetWeaponStatus(Config.ITEM_WEAPON_PLASMA_GUN, WEAPON_STATUS.BUY);
        Config.SetWeaponStatus(Config.ITEM_WEAPON_BAZUKA, WEAPON_STATUS.BUY);
        Config.SetWeaponStatus(Config.ITEM_WEAPON_PISTOLS_UPDATE, WEAPON_STATUS.BUY);
        Config.SetWeaponStatus(Config.ITEM_WEAPON_CROSSBOW, WEAPON_STATUS.BUY);
        Config.SetWeaponStatus(Config.ITEM_WEAPON_CROSSBOW_UPDATE, WEAPON_STATUS.BUY);

        Config.isWeaponUnlock = true;
        Config.isWeaponMashineGunUnlock = true;
    }

    /// <summary>
    /// Grants the reward for purchasingProduct by its catalog type and logs an analytics event
    /// first. A name with no catalog entry yields none, which matches no case, so nothing is
    /// granted or logged.
    /// </summary>
    public static void OnItemBuySuccess()
    {
        string itemName = purchasingProduct;
        PURCHASE_PRODUCT_TYPE productType = GetItemType(itemName);
        switch (productType)
        {
            case PURCHASE_PRODUCT_TYPE.weapon_unlockMashineGun:
                FlurryAgent.Instance.LogEvent("Purchase_UnlockMashineGun", false);
                weaponUnlockMashineGun();
                break;

            case PURCHASE_PRODUCT_TYPE.weapon_unlock:
                FlurryAgent.Instance.LogEvent("Purchase_UnlockAllWeapon", false);
                weaponUnlock();
                break;


            case PURCHASE_PRODUCT_TYPE.ads_remove:
                FlurryAgent.Instance.LogEvent("Purchase_RemoveAds", false);
                Config.isShowAds = false;
                break;

            // Coin and pack events carry the catalog item name as the "itemType" parameter.
            case PURCHASE_PRODUCT_TYPE.coins:
                Dictionary<string, string> articleParams;
                articleParams = new Dictionary<string, string>();
                articleParams.Add("itemType", itemName);
                FlurryAgent.Instance.LogEvent("Purchase_CoinsPack", articleParams, false);
                coinsBuy(itemName);
                break;

            case PURCHASE_PRODUCT_TYPE.pack:
                Dictionary<string, string> articleParams2;
                articleParams2 = new Dictionary<string, string>();
                articleParams2.Add("itemType", itemName);
                FlurryAgent.Instance.LogEvent("Purchase_BonusItemPack", articleParams2, false);
                bonusPackBuy(itemName);
                break;

            case PURCHASE_PRODUCT_TYPE.video_unlock:
                FlurryAgent.Instance.LogEvent("Purchase_VideoUnlock", false);
                videoUnlock();
                break;
        }
    }

    /// <summary>
    /// Returns the item's whole entry table, not the value, and only when both the item and the
    /// requested key exist. Otherwise it returns null, so each getter below returns its own
    /// default.
    /// </summary>
    private static Hashtable GetItemInfo(string productName, string key)
    {
        if (!itemsInfo.Contains(productName))
            return null;

        Hashtable item = (Hashtable)itemsInfo[productName];
        if (!item.Contains(key))
            return null;

        return item;
    }

    private static string GetItemDefaultValue(string productName)
    {
        string key = "default_value";
        Hashtable item = GetItemInfo(productName, key);

        if (item == null)
            return string.Empty;

        return item[key].ToString();
    }

    private static PURCHASE_PRODUCT_TYPE GetItemType(string productName)
    {
        string key = "type";
        Hashtable item = GetItemInfo(productName, key);

        if (item == null)
            return PURCHASE_PRODUCT_TYPE.none;

        // The entry stores the enum boxed; it is unboxed as its underlying int and cast back.
        return (PURCHASE_PRODUCT_TYPE)(int)item[key];
    }

    /// <summary>
    /// Builds the store id as bundle id + "." + catalog id, lowercased, so "coins_1" becomes
    /// "&lt;bundle id&gt;.coins_1" and "ads_Remove" becomes "&lt;bundle id&gt;.ads_remove". Unknown
    /// names give an empty string.
    /// </summary>
    private static string GetItemStoreName(string productName)
    {
        string key = "id";
        Hashtable item = GetItemInfo(productName, key);

        if (item == null)
            return string.Empty;


        string result = appBoudelID;  
        result += ".";
        result += item[key].ToString();
        result = result.ToLower();

        return result;
    }

    /// <summary>
    /// Returns the catalog count as text, or "0" for an unknown item; callers parse it with
    /// Convert.ToInt32. OnInit is called here because this method is public and may run before
    /// anything else has built the catalog.
    /// </summary>
    public static string GetItemBuyCount(string productName)
    {
        OnInit();

        string key = "count";
        Hashtable item = GetItemInfo(productName, key);

        if (item == null)
            return "0";

        return item[key].ToString();
    }


    /// <summary>
    /// Catalog keyed by game item name. Each value is a Hashtable with "id", "type",
    /// "default_value" and "count" entries, filled once by OnInit.
    /// </summary>
    private static Hashtable itemsInfo = new Hashtable();
    /// <summary>
    /// Guards OnInit so the catalog is filled at most once.
    /// </summary>
    private static bool isInit = false;
    /// <summary>
    /// Catalog name of the purchase being granted. BuyItem and RestoreItem set it; OnItemBuySuccess
    /// and GetPurchaseType read it.
    /// </summary>
    private static string purchasingProduct = string.Empty;

    /// <summary>
    /// Fills the catalog on the first call. isInit is set before any entry is added, and
    /// Hashtable.Add throws on a duplicate key. So if two item-name constants were equal, the
    /// catalog would stay partly filled and later calls would not retry.
    /// </summary>
    private static void OnInit()
    {
        if (isInit)
            return;

        isInit = true;

        Hashtable tempHash;

        {
            // One-time unlocks have a count of 0. default_value is the fallback price GetItemCost
            // shows after "US$" when the store table lacks the item.
            tempHash = new Hashtable();
            tempHash.Add("id", "weapon_UnlockMashineGun");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.weapon_unlockMashineGun);
            tempHash.Add("default_value", 4.99f);
            tempHash.Add("count", 0);
            itemsInfo.Add(Config.PURCHASES_UNLOCK_MASHINEGUN, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "weapons_UnlockAll");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.weapon_unlock);
            tempHash.Add("default_value", 4.99f);
            tempHash.Add("count", 0);

            itemsInfo.Add(Config.PURCHASES_UNLOCK_ALL_WEAPON, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "ads_Remove");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.ads_remove);
            tempHash.Add("default_value", 0.99f);
            tempHash.Add("count", 0);

            // Ads removal and video unlock use literal keys rather than Config constants, so
            // callers must pass these exact strings.
            itemsInfo.Add("REMOVE_ADS", tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "video_Unlock");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.video_unlock);
            tempHash.Add("default_value", 0.99f);
            tempHash.Add("count", 0);
            itemsInfo.Add("VIDEO_UNLOCK", tempHash);
        }

        {
            // For coin entries, count is the number of coins coinsBuy adds.
            tempHash = new Hashtable();
            tempHash.Add("id", "coins_1");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.coins);
            tempHash.Add("default_value", 0.99f);

            tempHash.Add("count", 1500);

            itemsInfo.Add(Config.ITEM_MONEY_1, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "coins_2");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.coins);
            tempHash.Add("default_value", 1.99f);
            tempHash.Add("count", 3000);

            itemsInfo.Add(Config.ITEM_MONEY_2, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "coins_3");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.coins);
            tempHash.Add("default_value", 4.99f);
            tempHash.Add("count", 7500);

            itemsInfo.Add(Config.ITEM_MONEY_3, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "coins_4");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.coins);
            tempHash.Add("default_value", 9.99f);

            tempHash.Add("count", 20000);

            itemsInfo.Add(Config.ITEM_MONEY_4, tempHash);
        }

       {
            tempHash = new Hashtable();
            tempHash.Add("id", "coins_5");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.coins);
            tempHash.Add("default_value", 14.99f);

            tempHash.Add("count", 50000);

            itemsInfo.Add(Config.ITEM_MONEY_5, tempHash);
        }

        {
            // For pack entries, count is how many bonus items bonusPackBuy adds.
            tempHash = new Hashtable();
            tempHash.Add("id", "pack_ClockG");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.pack);
            tempHash.Add("default_value", 0.99f);
            tempHash.Add("count", 50);
            itemsInfo.Add(Config.ITEM_PACK_CLOCK_GREEN, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "pack_ClockB");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.pack);
            tempHash.Add("default_value", 1.99f);
            tempHash.Add("count", 50);
            itemsInfo.Add(Config.ITEM_PACK_CLOCK_BLUE, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "pack_ClockR");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.pack);
            tempHash.Add("default_value", 2.99f);
            tempHash.Add("count", 40);
            itemsInfo.Add(Config.ITEM_PACK_CLOCK_RED, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "pack_Dinamite");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.pack);
            tempHash.Add("default_value", 0.99f);
            tempHash.Add("count", 40);
            itemsInfo.Add(Config.ITEM_PACK_DINAMITE, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "pack_Granade");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.pack);
            tempHash.Add("default_value", 1.99f);
            tempHash.Add("count", 40);
            itemsInfo.Add(Config.ITEM_PACK_GRENADE, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "pack_DinamitePack");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.pack);
            tempHash.Add("default_value", 2.99f);
            tempHash.Add("count", 30);
            itemsInfo.Add(Config.ITEM_PACK_DINAMITE_TIMER_RED, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "pack_Shield");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.pack);
            tempHash.Add("default_value", 0.99f);
            tempHash.Add("count", 30);
            itemsInfo.Add(Config.ITEM_PACK_SHIELD, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "pack_SlowG");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.pack);
            tempHash.Add("default_value", 0.99f);
            tempHash.Add("count", 60);
            itemsInfo.Add(Config.ITEM_PACK_SLOW_GREEN, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "pack_SlowB");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.pack);
            tempHash.Add("default_value", 1.99f);
            tempHash.Add("count", 60);
            itemsInfo.Add(Config.ITEM_PACK_SLOW_BLUE, tempHash);
        }

       {
            tempHash = new Hashtable();
            tempHash.Add("id", "pack_SlowR");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.pack);
            tempHash.Add("default_value", 2.99f);
            tempHash.Add("count", 50);
            itemsInfo.Add(Config.ITEM_PACK_SLOW_RED, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "pack_Magnet");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.pack);
            tempHash.Add("default_value", 0.99f);
            tempHash.Add("count", 25);
            itemsInfo.Add(Config.ITEM_PACK_MAGNET, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "pack_Health1");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.pack);
            tempHash.Add("default_value", 0.99f);
            tempHash.Add("count", 50);
            itemsInfo.Add(Config.ITEM_PACK_HEALTH1, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "pack_Health2");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.pack);
            tempHash.Add("default_value", 1.99f);
            tempHash.Add("count", 50);
            itemsInfo.Add(Config.ITEM_PACK_HEALTH2, tempHash);
        }

        {
            tempHash = new Hashtable();
            tempHash.Add("id", "pack_Health3");
            tempHash.Add("type", PURCHASE_PRODUCT_TYPE.pack);
            tempHash.Add("default_value", 2.99f);
            tempHash.Add("count", 50);
            itemsInfo.Add(Config.ITEM_PACK_HEALTH3, tempHash);
        }
    }
}
