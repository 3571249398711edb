/*
 * Builds a shelf of bonus items and a row of slots, and lets the player move items between them by
 * tapping. OnInit, run once from Start, reloads each bonus's count from Config, opens as many
 * slots as Config allows, lays out the shelf in CreateItemElements and restores the saved slot
 * contents. A tap on the shelf arrives as OnElementClick, the message Scroller_controller sends,
 * and goes through SetBonusInSlot, which lowers the item's count. A tap on a filled slot in Update
 * empties it and raises the count, and both changes are written to Config. Sprites are registered
 * with an exClipping, and a timed message box reports refused actions.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelShopScript : MonoBehaviour
{
	
	public GameObject prefab_Item;
	public GameObject[] slotList = null;
	public GameObject clippingObject = null;
	public GameObject mainClippingObject = null;
	public GameObject messagesContainer = null;
	/// <summary>
	/// Clipping for shelf items and the message box. It is fetched in OnInit, so anything that adds
	/// planes needs OnInit to have run first.
	/// </summary>
	private exClipping clip;
	/// <summary>
	/// Read only in Update, to compare the right edge of mainClippingObject with the right edge of
	/// clip.
	/// </summary>
	private exClipping mainClip;
	
	/// <summary>
	/// Guards OnInit, so repeated calls do nothing after the first one finishes.
	/// </summary>
	private bool isInit = false;
	
	[HideInInspector]
	public bool isMessageBoxShow;
	/// <summary>
	/// Set while the hide tween runs so a second HideMessageBox does not restart it;
	/// HideMessageBoxComplete clears it.
	/// </summary>
	private bool isMessageBoxBeginHide;
	
	[HideInInspector]
	public bool isBeginClipingUpdate;
	
	[HideInInspector]
	public List<GameObject> arrayItems;
	/// <summary>
	/// One entry per open slot, indexed like slotList and the Config slots; null marks an empty
	/// slot, otherwise it holds the item object shown there.
	/// </summary>
	private GameObject[] arraySlot;
	private int iOpnenSlotsCount;
	
	public ItemProperty[] bonuses = null;
	
	/// <summary>
	/// World point of the last press. A release counts on a slot only if both the press and the
	/// release fall inside it.
	/// </summary>
	private Vector3 clickPosition;
	
	/// <summary>
	/// Adds the object's exPlane to clip, plus the material of its exSprite and of its exSpriteFont
	/// when present, so one object can add two materials.
	/// </summary>
	private void AddObjectToClippingObject (GameObject tmpObject)
	{
		exPlane plane = tmpObject.GetComponent<exPlane>();
		clip.AddPlane(plane);
		
		exSprite sprite = tmpObject.GetComponent<exSprite>();
		exSpriteFont spriteFont = tmpObject.GetComponent<exSpriteFont>();
		if (sprite != null) {
			clip.clipMaterialList.Add(sprite.renderer.material);
		}
		if (spriteFont != null) {
			clip.clipMaterialList.Add(spriteFont.renderer.material);
		}
	}
	
	/// <summary>
	/// GetComponentsInChildren includes mainObject itself; sprites are registered first, then
	/// fonts.
	/// </summary>
	private void AddMainObjectToClippingObject (GameObject mainObject)
	{
		exSprite[] exSprites = mainObject.GetComponentsInChildren<exSprite>();
		foreach (exSprite exSprite in exSprites) {
			AddObjectToClippingObject(exSprite.gameObject);
		}
		
		exSpriteFont[] exSpriteFonts = mainObject.GetComponentsInChildren<exSpriteFont>();
		foreach (exSpriteFont exSpriteFont in exSpriteFonts) {
			AddObjectToClippingObject(exSpriteFont.gameObject);
		}	
	}
	
	private void CreateItemElements ()
	{	
		GameObject containerForItem = transform.FindChild("ItemsContainers").gameObject;
		foreach (ItemProperty currentItem in bonuses) {
			// A position of -1 keeps a bonus off the shelf, but it stays in bonuses, so a saved
			// slot can still name it.
			if (currentItem.idPositionInShelf == -1) {
				continue;
			}
			GameObject bonusGO = Instantiate(prefab_Item) as GameObject;
			
			BonusItemContainer bic = bonusGO.GetComponent<BonusItemContainer>();
			// iCost[0] holds the stored count that OnInit loaded from Config.GetItemBuyCount.
			bic.SetItemCost(currentItem.iCost[0]);
			bic.SetBonusItem(currentItem.sItemName[0]);
			bic.SetBonusConfigName(currentItem.name);
			
			bonusGO.transform.parent = containerForItem.transform;
			// Even positions go on the top row (y -2) and odd ones on the bottom row (y -135), in
			// column position/2 at x = -230 + 145 × column. For example, 4 and 5 both land at x
			// 60, one per row.
			if ((currentItem.idPositionInShelf % 2) == 0) {
				bonusGO.transform.localPosition = new Vector3((float)(-230 + 145*(currentItem.idPositionInShelf / 2)), -2.0f, -0.1f);
			} else {
				bonusGO.transform.localPosition = new Vector3((float)(-230 + 145*((currentItem.idPositionInShelf - 1) / 2)), -135.0f, -0.1f);	
			}
			arrayItems.Add(bonusGO);
		}
		
		// расчет задней плоскости коллайдера
		float minX = arrayItems[0].transform.position.x - arrayItems[0].GetComponent<BonusItemContainer>().containerGO.GetComponent<exSprite>().width/2;
		// minX uses the first created item and maxX the last, so the box covers every item only
		// when bonuses lists shelf items from left to right.
		float maxX = arrayItems[arrayItems.Count - 1].transform.position.x + arrayItems[arrayItems.Count - 1].GetComponent<BonusItemContainer>().containerGO.GetComponent<exSprite>().width/2;
		float maxY = arrayItems[0].transform.position.y + arrayItems[0].GetComponent<BonusItemContainer>().containerGO.GetComponent<exSprite>().height/2;
		float minY = 0.0f;
		// minY comes from the second created item when one exists, which is taken to be on the
		// lower row; with a single item, both vertical edges come from that item.
		int num = 0;
		if (arrayItems.Count > 1)
		{
			num = 1;
		}
		
		minY = arrayItems[num].transform.position.y - arrayItems[num].GetComponent<BonusItemContainer>().containerGO.GetComponent<exSprite>().height/2;
		// размер и позиция коллайдера
		BoxCollider collider = containerForItem.GetComponent<BoxCollider>();
		collider.size = new Vector3(Mathf.Abs(maxX - minX), Mathf.Abs(maxY - minY), 1.0f);
		// The centre is the box's midpoint measured from the container. For example, minX -300,
		// maxX 100 and container x 0 give width 400 and centre x 200 - 300 = -100.
		collider.center = new Vector3(collider.size.x/2 + (minX - containerForItem.transform.position.x), -(collider.size.y/2 - (maxY - containerForItem.transform.position.y)), 1.0f);
		
		// параметры скролинга
		Scroller_controller scroll = GetComponent<Scroller_controller>();
		// The scroller uses this box as the content extent, then MoveToLeft lines the leftmost
		// item edge up with its left marker.
		scroll.SetScrollPosition(collider.center);
		scroll.SetScrollSize(collider.size);
		scroll.MoveToLeft();
	}
	
	private void AddAllItemToClipingObject ()
	{
		foreach (GameObject item in arrayItems)
		{
			AddMainObjectToClippingObject(item);
		}
	}
	
	/// <summary>
	/// oncomplete target of the hide tween; clearing both flags lets the next ShowMessageBox run.
	/// </summary>
	private void HideMessageBoxComplete ()
	{
		messagesContainer.SetActive(false);
		isMessageBoxShow = false;
		isMessageBoxBeginHide = false;
	}
	
	public void ShowMessageBox (MESSAGE_BOX_LEVEL_SHOP_TYPE type)
	{
		// While a box is up, further requests are dropped, so the first message stays until it
		// hides.
		if (isMessageBoxShow) {
			return ;
		}
		exSpriteFont contentDescription = messagesContainer.transform.FindChild("TextDescription_New").GetComponent<exSpriteFont>();
		exSpriteFont contentHeader = messagesContainer.transform.FindChild("TextHeader_New").GetComponent<exSpriteFont>();
		// Cleared first, so a type with no case shows empty texts.
		contentHeader.text = string.Empty;
		contentDescription.text = string.Empty;
		
		switch (type)
		{
		case MESSAGE_BOX_LEVEL_SHOP_TYPE.NO_FREE_SLOTS:
			contentHeader.text = Localization.GetText("SHOP_DESCRIPTION_NO_SLOTS_HEADER");
			contentDescription.text = Localization.GetText("SHOP_DESCRIPTION_NO_SLOTS_TEXT");
			break;
			
		case MESSAGE_BOX_LEVEL_SHOP_TYPE.NO_ITEMS:
			contentHeader.text = Localization.GetText("SHOP_DESCRIPTION_NO_ITEMS_HEADER");
			contentDescription.text = Localization.GetText("SHOP_DESCRIPTION_NO_ITEMS_TEXT");
			break;
			
		case MESSAGE_BOX_LEVEL_SHOP_TYPE.NO_WEAPON:
			contentHeader.text = Localization.GetText("SHOP_DESCRIPTION_NO_WEAPON_HEADER");
			contentDescription.text = Localization.GetText("SHOP_DESCRIPTION_NO_WEAPON_TEXT");
			break;
		}
		
		messagesContainer.SetActive(true);
		// Re-registers the box's sprites with clip on every opening.
		AddMainObjectToClippingObject(messagesContainer);
		isMessageBoxShow = true;
		// Slides in to local y -280 in 0.15 s. The ScaleTo gives no scale values and serves for
		// its callback: HideMessageBox runs about 2.25 s (2.15 delay + 0.1 time) after opening.
		iTween.MoveTo(messagesContainer, iTween.Hash("time", 0.15f, "islocal", true, "y", -280, "easetype", iTween.EaseType.linear, "oncomplete", "ShowMessageBoxComplete", "oncompletetarget", this.gameObject));
		iTween.ScaleTo(messagesContainer, iTween.Hash("time", 0.1f, "delay", 2.15f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "HideMessageBox", "oncompletetarget", this.gameObject));
	}
	
	public void HideMessageBox ()
	{
		if (isMessageBoxBeginHide) {
			return ;	
		}
		if (!isMessageBoxShow) {
			return ;	
		}
		
		// Stops every tween on the box, including the pending timer, so a manual hide from a slot
		// tap and the timed hide do not both slide it.
		iTween.Stop(messagesContainer);
		isMessageBoxBeginHide = true;
		iTween.MoveTo(messagesContainer, iTween.Hash("time", 0.15f, "islocal", true, "y", 0, "easetype", iTween.EaseType.linear, "oncomplete", "HideMessageBoxComplete", "oncompletetarget", this.gameObject));
	}
	
	// Initialize the script
	public void OnInit ()
	{
		if (isInit) {
			return ;	
		}
		// обновление значений bonuses
		foreach (ItemProperty item in bonuses) {
			// Replaces each inspector value with the stored count before any item or slot is built
			// from it.
			item.iCost[0] = Config.GetItemBuyCount(item.name);
		}
		// инициализация
		iOpnenSlotsCount = Mathf.Min(Config.GetItemSlotCount(), slotList.Length);
		arrayItems = new List<GameObject>();
		// The open-slot count is capped at slotList.Length, so placing an item never indexes past
		// slotList.
		arraySlot = new GameObject[iOpnenSlotsCount];
		clip = clippingObject.GetComponent<exClipping>();
		mainClip = mainClippingObject.GetComponent<exClipping>();
		
		// открываем слоты
		for(int i = 0; i < iOpnenSlotsCount; i++) {
			exSprite closedSlot = slotList[i].GetComponent<exSprite>();
			// Any exception here, such as an atlas without that sprite, is swallowed, and the slot
			// keeps its current sprite.
			try {
				closedSlot.SetSprite(closedSlot.atlas, closedSlot.atlas.GetIndexByName("PopUp_Shop_SlotOpen"), false);
			}
			catch (System.Exception) {
				
			}
		}
		CreateItemElements();
		// распределяем заранее выбранные предметы
		for (int i = 0; i < iOpnenSlotsCount; i++) {
			string configName = Config.GetItemInSlot(i);
			if (configName != Config.ITEM_SLOT_EMPTY) {
				// isConfigSave false places the item without writing Config or changing counts.
				SetBonusInSlot(string.Empty, 0, configName, i, false);
			}
		}
		isInit = true;
	}
	
	/// <summary>
	/// Returns the config name of the first shelf item whose displayed name matches, or an empty
	/// string when none does.
	/// </summary>
	private string GetItemConfigNameByPng (string strname)
	{
		foreach (GameObject item in arrayItems) {
			BonusItemContainer tmpbic = item.GetComponent<BonusItemContainer>();
			if (tmpbic.GetItemName() == strname) {
				return tmpbic.GetBonusConfigName();
			}
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Acts on the first shelf item with this config name: it sets its label, stores the count in
	/// Config, blinks it and re-registers its sprites. A name not on the shelf changes nothing.
	/// </summary>
	private void UpdateItemCount (string name, int newcount)
	{
		foreach (GameObject item in arrayItems) {
			BonusItemContainer tmpbic = item.GetComponent<BonusItemContainer>();
			if (tmpbic.GetBonusConfigName() == name) {
				tmpbic.SetItemCost(newcount);
				Config.SetItemBuyCount(name, newcount);
				tmpbic.CostBlink();
				AddMainObjectToClippingObject(item);
				break;
			}
		}
	}
	
	// Add bonus to one free slot on top panel
	private void SetBonusInSlot (string name, int cost, string configName, int slotnum = -1, bool isConfigSave = true)
	{
		// slotnum -1 is the tap path and takes the lowest-index empty slot; if every slot is full,
		// it shows NO_FREE_SLOTS and changes nothing.
		if (slotnum == -1) {
			for (int i = 0; i < arraySlot.Length; i++) {
				if (arraySlot[i] == null) {
					slotnum = i;
					break;
				}
			}
			if (slotnum == -1) {
				ShowMessageBox(MESSAGE_BOX_LEVEL_SHOP_TYPE.NO_FREE_SLOTS);
				return ;
			}
		} else {
			// The restore path takes name and count from bonuses by config name; an unknown config
			// name leaves name empty and returns.
			foreach (ItemProperty item in bonuses) {
				if (item.name == configName) {
					name = item.sItemName[0];
					cost = item.iCost[0];
					break;
				}
			}
			if (name == string.Empty) {
				return ;
			}
		}
		GameObject bonusGO = Instantiate(prefab_Item) as GameObject;
		// Placed 0.1 in front of the slot on z, then parented so it follows the slot.
		bonusGO.transform.position = new Vector3(slotList[slotnum].transform.position.x, slotList[slotnum].transform.position.y, slotList[slotnum].transform.position.z - 0.1f);
		bonusGO.transform.parent = slotList[slotnum].transform;
		BonusItemContainer bic = bonusGO.GetComponent<BonusItemContainer>();
		bic.SetVisibleContainer(false);
		bic.SetVisibleCost(false);
		// The slot copy hides its container and cost but stores the count left after taking one.
		bic.SetItemCost(cost - 1);
		bic.SetBonusItem(name);
		bic.SetBonusConfigName(configName);
		bic.AnimationView(0.0f, 0.75f, iTween.EaseType.easeOutBack);
		arraySlot[slotnum] = bonusGO;
		
		// For example, tapping a shelf item showing 3 gives a count of 2 on both copies, and
		// Config stores 2 and the slot's config name.
		if (isConfigSave) {
			Config.SetItemInSlot(slotnum, configName);
			UpdateItemCount(configName, cost - 1);
		}
	}
	
	private void OnElementClick (Vector3 point)
	{
		if (isMessageBoxShow) {
			return ;	
		}
		
		// Hit-tests against each item's container sprite, centred on the item at unscaled size;
		// the first hit wins. A count of 0 shows NO_ITEMS, otherwise the item goes to a free slot.
		foreach (GameObject item in arrayItems)
		{
			BonusItemContainer bic = item.GetComponent<BonusItemContainer>();
			exSprite containerSprite = bic.containerGO.GetComponent<exSprite>();
			Rect area = new Rect(item.transform.position.x - containerSprite.width/2, item.transform.position.y - containerSprite.height/2, containerSprite.width, containerSprite.height);
			if (area.Contains(point))
			{
				int cost = bic.GetItemCost();
				if (cost == 0) {
					ShowMessageBox(MESSAGE_BOX_LEVEL_SHOP_TYPE.NO_ITEMS);
					return ;
				} else {
					SetBonusInSlot(bic.GetItemName(), bic.GetItemCost(), bic.GetBonusConfigName());
					return ;
				}
			}	
		}
	}

	// Use this for initialization
	void Start ()
	{
		OnInit();
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector2 v3 = Input.mousePosition;
		// Converts the pointer to world space at this object's z depth.
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(v3.x, v3.y, gameObject.GetComponent<Transform>().position.z));
		if (Input.GetMouseButtonDown(0)) {
			clickPosition = mousePos;
		} else if (Input.GetMouseButtonUp(0)) {
			// numSlot is incremented before any use, so numSlot - 1 is the current index.
			int numSlot = 0;
			foreach (GameObject slot in arraySlot) {
				numSlot += 1;
				if (slot == null) {
					continue;
				}
				float width = slot.GetComponent<BonusItemContainer>().bonusGO.GetComponent<exSprite>().width;
				float height = slot.GetComponent<BonusItemContainer>().bonusGO.GetComponent<exSprite>().height;
				Rect region = new Rect(slot.transform.position.x - width/2, slot.transform.position.y - height/2, width, height);
				// Requires both press and release inside the slot item's bonusGO sprite. While a
				// message box is up, such a tap only hides the box and ends this frame's Update.
				if (region.Contains(mousePos) && region.Contains(clickPosition)) {
					if (isMessageBoxShow) {
						HideMessageBox();
						return ;	
					}
					slot.GetComponent<BonusItemContainer>().AnimationView(slot.transform.localScale.x, 0.0f, iTween.EaseType.easeInBack);
					BonusItemContainer tmpbic = slot.GetComponent<BonusItemContainer>();
					string tmpName = tmpbic.GetItemName();
					string buyName = GetItemConfigNameByPng(tmpName);
					// The count is read back from Config under the config name found through the
					// displayed name, then raised by one (for example 2 to 3), written to the
					// shelf and Config, and the slot is emptied in both Config and arraySlot.
					int num = Config.GetItemBuyCount(buyName);
					++num;
					UpdateItemCount(tmpbic.GetBonusConfigName(), num);
					Config.SetItemInSlot(numSlot - 1, Config.ITEM_SLOT_EMPTY);
					arraySlot[numSlot - 1] = null;
				}
			}
		}
		
		if (!isBeginClipingUpdate) {
			return ;	
		}
		// Waits until the right edge of mainClippingObject (x + half clip width) passes clip's
		// right edge minus 5, then registers every shelf item once.
		if ((mainClippingObject.transform.position.x + (float)mainClip.clippedRect.width/2) > (clippingObject.transform.position.x + (float)clip.clippedRect.width/2 - 5.0f)) {
			AddAllItemToClipingObject();
			isBeginClipingUpdate = false;
		}
	}
}
