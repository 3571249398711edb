/*
 * Serializable trophy entry set in the inspector; TrophyMenu_camScript fills iCurrentCount at
 * runtime and sells in batches of countMax for iVal coins.
 */
using UnityEngine;

[System.Serializable]
public class TropphyMenu_itemDescription {
	public string name;
    public GameObject buttonGO;
    public int iVal;
    public string itemHeaderTextRu;
    public string itemHeaderTextEn;
    public string itemHeaderDescriptionRu;
    public string itemHeaderDescriptionEn;
    
    public exAtlas picAtlas;
    public string picName;
    [HideInInspector]
    public int iCurrentCount = 0;
    
    public int countMax = 100;
}
