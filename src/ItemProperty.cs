/*
 * Serializable shop item record: names, item type, costs and shelf position.
 */
using UnityEngine;

[System.Serializable]  
public class ItemProperty
{ 
	public string name;
	public string[] sItemName;
	public SHOP_ITEMTYPE itemType;
	public int[] iCost;
	public int idPositionInShelf;
};
