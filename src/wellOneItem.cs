/*
 * Holds one reel combination: types for reels 1 to 3, a payout factor and a count. Compare matches
 * combinations slot by slot, with typeAny on either side acting as a wildcard. getAtlasIndexName
 * turns a slot into a sprite name and draws a random picture for a wildcard.
 */
using System;

public class wellOneItem
{
    public String name;

    /// <summary>
    /// Payout multiplier; 1 unless a constructor sets it.
    /// </summary>
    private uint _factor;
    private uint _count;
    private itemTypes[] items;

    public uint count
    {
        get
        {
            return _count;
        }
        set
        {
            _count = value;
        }
    }

    public uint factor
    {
        get
        {
            return _factor;
        }
        set
        {
            _factor = value;
        }
    }

    public wellOneItem()
    {
        _factor = 1;
        items = new itemTypes[3];
    }

    public wellOneItem(itemTypes item01, itemTypes item02, itemTypes item03,
        uint factorValue)
    {
        _factor = 1;
        items = new itemTypes[3];

        items[0] = item01;
        items[1] = item02;
        items[2] = item03;

        _factor = factorValue;
    }

    public wellOneItem(itemTypes item01, itemTypes item02, itemTypes item03,
        uint factorValue, uint Count)
    {
        _factor = 1;
        items = new itemTypes[3];

        items[0] = item01;
        items[1] = item02;
        items[2] = item03;

        _factor = factorValue;
        _count = Count;
    }

    /// <summary>
    /// Takes a 1-based reel number; outside 1..3 it returns typeAny, which callers treat as a
    /// wildcard.
    /// </summary>
    public itemTypes getTypeAtIndex(Int32 iIndex)
    {
        if (iIndex < 1 || iIndex > 3)
        {
            return itemTypes.typeAny;
        }

        iIndex--;

        return items[iIndex];
    }
    
    /// <summary>
    /// Two nulls match and a single null does not. Otherwise each slot must be equal or a wildcard,
    /// so (coin, any, any) matches (coin, fish, shoe) but not (fish, coin, coin).
    /// </summary>
    public static bool Compare(wellOneItem w1, wellOneItem w2)
    {
        if(w1 == null && w2 == null)
        {
            return true;
        }
        
        if(w1 == null || w2 == null)
        {
            return false;
        }
        
        for (int i = 0; i < 3; i++)
        {
            if(w1.items[i] == w2.items[i] || w1.items[i] == itemTypes.typeAny || 
                w2.items[i] == itemTypes.typeAny)
            {
                continue;
            }
            return false;
        }
        
        return true;
    }

    /// <summary>
    /// Takes a 1-based reel number; outside 1..3 it returns an empty name.
    /// </summary>
    public String getAtlasIndexName(uint uNum)
    {
        if (uNum < 1 || uNum > 3)
        {
            return String.Empty;
        }

        uNum--;

        return itemTypesToAtlasName(items[uNum]);
    }

    private String itemTypesToAtlasName(itemTypes item)
    {
        if (item == itemTypes.typeFeather)
        {
            return "BonusLevelWell_Bonus_Pen";
        }
        else
            if (item == itemTypes.typeFish)
            {
                return "BonusLevelWell_Bonus_FishBone";
            }
            else
                if (item == itemTypes.typeShoe)
                {
                    return "BonusLevelWell_Bonus_Shoe";
                }
                else
                    if (item == itemTypes.typeAx)
                    {
                        return "BonusLevelWell_Bonus_Axe";
                    }
                    else
                        if (item == itemTypes.typeHoheyPot)
                        {
                            return "BonusLevelWell_Bonus_Honey";
                        }
                        else
                            if (item == itemTypes.typeCoin)
                            {
                                return "BonusLevelWell_Bonus_Coin";
                            }
                            else
                                if (item == itemTypes.typeAny)
                                {
                                    // Draws from integer values 2 upward of itemTypes and maps the
                                    // result, so repeated calls for one wildcard can give
                                    // different pictures.
                                    int iNUm = Enum.GetValues(typeof(itemTypes)).Length;

                                    return itemTypesToAtlasName((itemTypes)UnityEngine.Random.Range(2, iNUm));
                                }

        return String.Empty;
    }
}
