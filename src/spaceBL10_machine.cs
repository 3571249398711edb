/*
 * Draws one collectable machine part, whose number set by SetPartNumber picks its atlas sprite
 * when Start runs. The part starts transparent so the base class can fade it in, and it bobs up
 * and down by chaining the OnUp and OnDown tweens. A touch calls whatever ItemTouch delegate the
 * spawner assigned.
 */
using UnityEngine;

public class spaceBL10_machine : spaceBL10_object 
{
    private int _partNumber = 0;
    
    private int MACHINES_PART_COUNT = 4;
	
	public int GetPartCount()
	{
	    return MACHINES_PART_COUNT;
	}
	
	public void SetPartNumber(int num)
	{
	    _partNumber = num;
	}
	
	public int GetPartNumber()
	{
	    return _partNumber;
	}
	
	public void StopMove()
	{
	    // Both named bob tweens are stopped, because each one restarts the other through its
	    // oncomplete.
	    iTween.StopByName("OnUp");
	    iTween.StopByName("OnDown");
	}
	
	void OnUp()
	{
	    iTween.MoveBy (gameObject, iTween.Hash ("name", "OnUp", "time", 1.5, "islocal", true, "y", 20.0, "easetype", "easeInOutQuad", "oncomplete", "OnDown"));
	}
	
	void OnDown()
	{
	    iTween.MoveBy (gameObject, iTween.Hash ("name", "OnDown", "time", 1.5, "islocal", true, "y", -20.0, "easetype", "easeInOutQuad", "oncomplete", "OnUp"));
	}
	
	protected override void touchUp()
	{
	    if (actionItemTouch!=null) 
		{
	    	actionItemTouch();
		}
	}
	

	// Use this for initialization
	void Start () 
	{
	    sprite =  ((Transform)gameObject.transform).GetComponent<exSprite>();
	    // The sprite name uses the part number plus one, padded to two digits. Example: part 0
	    // selects "SpaceBL10_Part_01". SetPartNumber must be called before Start runs.
	    sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(string.Format("SpaceBL10_Part_{0:00}", _partNumber + 1)), false);
	    sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0);
	    // A one-time rise of 10 whose completion starts the OnDown/OnUp chain, which then bobs by
	    // 20 every 1.5 s.
	    iTween.MoveBy (gameObject, iTween.Hash ("time", 0.5, "islocal", true, "y", 10.0, "easetype", "easeOutQuad", "oncomplete", "OnDown"));
	}
}
