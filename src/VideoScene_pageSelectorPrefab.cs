/*
 * Page dot that stores its page index and switches its two children, SpriteShadow and SpriteCur,
 * between selected and plain atlas frames.
 */
using UnityEngine;

public class VideoScene_pageSelectorPrefab : MonoBehaviour
{
    private int iPageNum;
    /// <summary>
    /// Starts false, so a first SetSelected(false) changes nothing and the prefab's own sprites
    /// stay.
    /// </summary>
    private bool isSelected;
    
    /// <summary>
    /// Puts the same texture on both children's renderer materials; the children are looked up by
    /// name on each call.
    /// </summary>
    public void SetTexture(Texture2D texture) {
        GameObject shadow = gameObject.transform.FindChild("SpriteShadow").gameObject;
        GameObject cur = gameObject.transform.FindChild("SpriteCur").gameObject;
        exSprite spriteShadow = null;
        exSprite spriteCur = null;
        
        spriteShadow = (exSprite)(shadow.GetComponent("exSprite"));
        spriteCur = (exSprite)(cur.GetComponent("exSprite"));
        
        spriteCur.renderer.material.mainTexture = texture;
        spriteShadow.renderer.material.mainTexture = texture;
    }
    
	public int GetPageNum() {
        return iPageNum;
    }
    
    public void SetPageNum(int num) {
        iPageNum = num;
    }
    
    public  bool GetSelected() {
        return isSelected;
    }
    
    /// <summary>
    /// Returns early when the flag is unchanged, so the repeated calls from SetActivePage skip the
    /// lookups. Selected uses the VideoMenu_CurSelect frames and unselected uses VideoMenu_Cur,
    /// each paired with its Shadow frame.
    /// </summary>
    public void SetSelected(bool flag) {
        if (isSelected == flag) return;
        
        isSelected = flag;
        GameObject shadow = gameObject.transform.FindChild("SpriteShadow").gameObject;
        GameObject cur = gameObject.transform.FindChild("SpriteCur").gameObject;
        exSprite spriteShadow = null;
        exSprite spriteCur = null;
        
        spriteShadow = (exSprite)(shadow.GetComponent("exSprite"));
        spriteCur = (exSprite)(cur.GetComponent("exSprite"));
        
        if (isSelected) {
            spriteShadow.SetSprite(spriteShadow.atlas, (int)(spriteShadow.atlas.GetIndexByName("VideoMenu_CurSelectShadow")), false);
            spriteCur.SetSprite(spriteCur.atlas, (int)(spriteCur.atlas.GetIndexByName("VideoMenu_CurSelect")), false);
        }  else {
            spriteShadow.SetSprite(spriteShadow.atlas, (int)(spriteShadow.atlas.GetIndexByName("VideoMenu_CurShadow")), false);
            spriteCur.SetSprite(spriteCur.atlas, (int)(spriteCur.atlas.GetIndexByName("VideoMenu_Cur")), false);
        }
    }
    
	void Start () {
	}
	
	
	void Update () {
	
	}
}
