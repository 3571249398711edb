/*
 * A touchable shop slot that shows an item sprite chosen by itemName and passes touches to
 * whatever handler is assigned to OnSlotClick. The image is swapped at once by ChangeImageSimple
 * or by a shrink-and-grow in ChangeImageWithInOut, and iTween scale tweens hide or show it, with
 * completion callbacks updating isEmpty and isHide. For robot and weapon slots it asks
 * WeaponRepear_controller for the item's remaining play count and keeps the sprite's
 * SpriteFadeInOut looping while that count is used up, checking again every second.
 */
using UnityEngine;

public class SlotItem_Script : touchableItem {
	
	public delegate void actionSlotClick(SlotItem_Script script);
	public actionSlotClick OnSlotClick;
	
	public SLOT_ITEM_TYPE slotType;
	
	bool isHide = false;
	public bool IsHide
	{
		get
		{
			return isHide;
		}
	}	    
	
	int slotID;
	public int SlotID
	{
		get
		{
			return slotID;
		}
		set
		{
			slotID = value;
		}
	}
	
	public exSprite itemGO;
    string itemName = string.Empty;	
	
	bool isEmpty = true;	
	public bool isSlotEmpty()
	{
		return isEmpty;
	}

    public string ItemName
    {
        set
        {
            itemName = value;
        }
        get
        {
            return itemName;
        }
    }

    public SLOT_ITEM_TYPE getSlotType()
    {
        return slotType;
    }

    public int GetItemRemainingCost()
    {
        if (itemName == string.Empty)
        {
            return 0;
        }
        // if slot is empty
        if (isEmpty)
        {
            return 0;
        }
        // Setting CurWeapon makes RemainingPlayCount on the next line refer to itemName; a count
        // above 0, or -1, means plays remain and the result is 0.
        WeaponRepear_controller.instance.CurWeapon = itemName;
        int i = WeaponRepear_controller.instance.RemainingPlayCount;

        // if slot have remaining amo
        if (i > 0 || i == -1)
        {
            return 0;
        }

        return WeaponRepear_controller.instance.GetCostToFastRepearNow();
    }
		
	/// <summary>
	/// iTween completion callback of RemoveWithAnim, so the slot only counts as empty once the
	/// shrink has finished.
	/// </summary>
	void OnRemoveWithAnimComplete()
	{
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopBonusHide);
		isEmpty = true;
		isHide = false;
	}	
	
	void OnChangeImageWithInOutEnd()
	{
		ChangeImageSimple();
		
		iTween.ScaleTo(itemGO.gameObject, iTween.Hash("islocal", true, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "x", 1f,"y", 1f, "z", 1f));
		
		SpriteFadeInOut mySpriteFadeInOut = itemGO.GetComponent<SpriteFadeInOut>();
		if (mySpriteFadeInOut == null)
		{
			return;
		}
		mySpriteFadeInOut.Stop();
	}
	
	public void ChangeImageSimple()
	{
		// Tries "ShopMenu_Item_" + itemName first, then the "_InSlot" variant; if the atlas has
		// neither, the slot is marked empty and the sprite is hidden by zero scale.
		string goName = "ShopMenu_Item_" + itemName;
		isEmpty = false;
        int i = itemGO.atlas.GetIndexByName(goName);

        if (i == -1) {
            goName = "ShopMenu_Item_" + itemName + "_InSlot";
            i = itemGO.atlas.GetIndexByName(goName);
        }
        if (i == -1)
        {
            isEmpty = true;
            itemGO.gameObject.transform.localScale = Vector3.zero;
            return;
        }

        // Robot_Wood and Robot_Metal sit higher in the slot (y 24) than other robots (y 8).
        if (slotType == SLOT_ITEM_TYPE.robot) {
            if (itemName == "Robot_Wood" || itemName == "Robot_Metal") {
                itemGO.gameObject.transform.localPosition = new Vector3(0f, 24f, -0.1f);
            }
            else
            {
                itemGO.gameObject.transform.localPosition = new Vector3(0f, 8f, -0.1f);
            }
        }
		
        itemGO.SetSprite(itemGO.atlas, i);

		StatusWeaponUpdate();
	}
	
	public void ChangeImageWithInOut()
	{
		// oncompletetarget sends the callback to this object, where OnChangeImageWithInOutEnd
		// swaps the sprite, scales it back to 1 and stops any fade.
		iTween.ScaleTo(itemGO.gameObject, iTween.Hash("islocal", true, "time", 0.25f, "easetype", iTween.EaseType.easeInBack, "x", 0f,"y", 0f, "z", 0f, "oncomplete", "OnChangeImageWithInOutEnd", "oncompletetarget", gameObject));		
	}
	
	public void RemoveWithAnim()
	{		
		// isHide stays true for the length of the tween; ignoretimescale keeps the tween running
		// even when Time.timeScale is 0.
		isHide = true;		
		iTween.ScaleTo(itemGO.gameObject, iTween.Hash("ignoretimescale", true, "islocal", true, "time", 0.25f, "easetype", iTween.EaseType.easeInBack, "x", 0f,"y", 0f, "z", 0f, "oncomplete", "OnRemoveWithAnimComplete", "oncompletetarget", gameObject));
	}
	
	public void ShowWithAnim()
	{
		itemGO.gameObject.transform.localScale = Vector3.zero;
		
		iTween.ScaleTo(itemGO.gameObject, iTween.Hash("ignoretimescale", true, "islocal", true, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "x", 1f,"y", 1f, "z", 1f));	
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopBonusShow);				
	}
	
	public void Blimk()
	{
		iTween.ScaleTo(itemGO.gameObject, iTween.Hash("ignoretimescale", true, "islocal", true, "time", 0.15f, "easetype", iTween.EaseType.linear, "x", 1.25f,"y", 1.25f, "z", 1.25f));
	
		// Delayed by 0.15 s, the length of the first tween, so the item grows to 1.25 and then
		// returns to 1.
		iTween.ScaleTo(itemGO.gameObject, iTween.Hash("ignoretimescale", true, "delay", 0.15f, "islocal", true, "time", 0.15f, "easetype", iTween.EaseType.linear, "x", 1f,"y", 1f, "z", 1f));	
	}
	
	protected override void touchDown ()
	{	
		// Touches do nothing unless a handler is assigned.
		if (OnSlotClick != null)
		{
			OnSlotClick(GetComponent<SlotItem_Script>());
		}
	}
	
	/// <summary>
	/// Reschedules itself each second only while the play count is used up; once plays remain it
	/// stops the fade loop and returns, which ends the polling. The return value of GetTimeToRepear
	/// is not used; it is called before RemainingPlayCount is read.
	/// </summary>
	private void StatusWeaponUpdate(){
		
		if (!(slotType == SLOT_ITEM_TYPE.robot || slotType == SLOT_ITEM_TYPE.weapon)){
			return;
		}
		
		if (itemName == null){
			return;	
		}
		if (itemName == string.Empty){
			return;	
		}
		
		WeaponRepear_controller.instance.GetTimeToRepear(itemName);
        int i = WeaponRepear_controller.instance.RemainingPlayCount;

        if (i > 0 || i == -1)
        {
            itemGO.gameObject.GetComponent<SpriteFadeInOut>().StopLoop();
            return;
        }
		else {	
			itemGO.gameObject.GetComponent<SpriteFadeInOut>().Loop();	
		}
		
		Invoke("StatusWeaponUpdate",1f);
	}
			
	void Start () {
	}
	
	
}
