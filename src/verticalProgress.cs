/*
 * Shows an icon and a column of segment sprites for one stat, with the icon and the segment color
 * picked by PROGRESS_TYPE. SetEnableSegmentCount activates the first maxcount segments and dims
 * those from count on. IncreaseBySegment then brightens further segments one at a time with a
 * staggered pop. Sprite components are cached from the assigned GameObjects on first use by
 * GetSprite.
 */
using UnityEngine;

public class verticalProgress : MonoBehaviour {
	
	public enum PROGRESS_TYPE
	{
		_speed 		= 0,
		_health 	// = 1,
		,_power	// = 2,
		,_pilesos		// = 3,
		,_demage		// = 4
	};

	public GameObject icoCO;
	
	public GameObject[] segmentGO;	
	
	exSprite spriteICO;
	
	exSprite[] spriteSegment;
	
	int segmentEnableCount;
	
	public PROGRESS_TYPE _progress_type		= PROGRESS_TYPE._speed;
	
	/// <summary>
	/// Only stores the type: Start applies the icon through SetType, and segment colors read it in
	/// SetEnableSegmentCount.
	/// </summary>
	public void SetProgressType(PROGRESS_TYPE type)
	{
		_progress_type = type;
	}
	
	void SetType()
	{
		if (spriteICO == null)
		{
			GetSprite();
		}
		
		switch(_progress_type)
		{
			case PROGRESS_TYPE._speed:
				spriteICO.SetSprite(spriteICO.atlas, spriteICO.atlas.GetIndexByName("ShopMenu_Button_IcoSpeed"));
			break;
			
			case PROGRESS_TYPE._health:
				spriteICO.SetSprite(spriteICO.atlas, spriteICO.atlas.GetIndexByName("ShopMenu_Button_IcoHealth"));
			break;
			
			case PROGRESS_TYPE._power:
				spriteICO.SetSprite(spriteICO.atlas, spriteICO.atlas.GetIndexByName("ShopMenu_Button_IcoPower"));
			break;
			
			case PROGRESS_TYPE._pilesos:
				spriteICO.SetSprite(spriteICO.atlas, spriteICO.atlas.GetIndexByName("ShopMenu_Button_IcoPilesos"));
			break;
			
			case PROGRESS_TYPE._demage:
				spriteICO.SetSprite(spriteICO.atlas, spriteICO.atlas.GetIndexByName("ShopMenu_Button_IcoDemage"));
			break;
		}
	}
	
	public void SetEnableSegmentCount(int count, int maxcount)
	{
		if (spriteSegment == null)
		{
			GetSprite();
		}
		
		// maxcount must not exceed the length of segmentGO; segments from maxcount on are left as
		// they were, not deactivated.
		for (int i = 0; i < maxcount; i++)
		{
			segmentGO[i].SetActive(true);
			switch(_progress_type)
			{
			case PROGRESS_TYPE._speed:
				spriteSegment[i].SetSprite(spriteSegment[i].atlas, spriteSegment[i].atlas.GetIndexByName("ShopMenu_Button_SegmentBlue"));
				break;
			
			case PROGRESS_TYPE._pilesos:
				spriteSegment[i].SetSprite(spriteSegment[i].atlas, spriteSegment[i].atlas.GetIndexByName("ShopMenu_Button_SegmentBlue"));
				break;				
				
			case PROGRESS_TYPE._health:				
				spriteSegment[i].SetSprite(spriteSegment[i].atlas, spriteSegment[i].atlas.GetIndexByName("ShopMenu_Button_SegmentRed"));
				break;
			
			case PROGRESS_TYPE._power:
				spriteSegment[i].SetSprite(spriteSegment[i].atlas, spriteSegment[i].atlas.GetIndexByName("ShopMenu_Button_SegmentYelov"));
				break;	
				
			case PROGRESS_TYPE._demage:
				spriteSegment[i].SetSprite(spriteSegment[i].atlas, spriteSegment[i].atlas.GetIndexByName("ShopMenu_Button_SegmentYelov"));
				break;	
			}	
			
			// Dims segments from index count up to alpha 0.33 and leaves earlier ones at their
			// current color; e.g. count 2, maxcount 5 dims segments 2-4.
			if (i >= count)
			{				
				spriteSegment[i].color = new Color(255, 255, 255, 0.33f);
			}
		}
		
		segmentEnableCount = count;		
	}	
	
	/// <summary>
	/// segmentOpacity raises the segment's alpha from its dimmed value while two scale tweens pop
	/// it to 1.2 and back, the second delayed by the first's 0.1 s.
	/// </summary>
	void SetSegmentEnable(int num)
	{
		segmentGO[num].GetComponent<segmentOpacity>().StartShow();
		iTween.ScaleTo(segmentGO[num], iTween.Hash("time",0.1f ,"islocal", true, "x", 1.2f, "y", 1.2f, "z", 1.2f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(segmentGO[num], iTween.Hash("time",0.1f ,"islocal", true, "x", 1f, "y", 1f, "z", 1f, "delay", 0.1f, "easetype", iTween.EaseType.linear));		
	}
	
	public void IncreaseBySegment(int increaseCount)
	{
		int startNum = segmentEnableCount;
		int finishNum = segmentEnableCount + increaseCount;
		int delay = 0;
		
		for(int i = startNum; i < finishNum; i++)
		{
			// A zero-time MoveTo with no target position works as a timer: its oncomplete calls
			// SetSegmentEnable(i) after delay*0.25 s. E.g. count 2 plus 3 lights segments 2, 3 and
			// 4 at 0, 0.25 and 0.5 s.
			iTween.MoveTo(gameObject, iTween.Hash("time",0 ,"delay", delay * 0.25f ,"islocal", true, "oncomplete", "SetSegmentEnable", "oncompleteparams", i));
			delay += 1;
		}
		// Advanced at once, before the delayed animations run, so a following call continues from
		// the new end.
		segmentEnableCount = finishNum;
		
	}
	
	/// <summary>
	/// Caches both the icon and the segment sprites, so whichever of SetType or
	/// SetEnableSegmentCount runs first fills both.
	/// </summary>
	void GetSprite()
	{
		spriteSegment = new exSprite[segmentGO.Length];
		spriteICO = icoCO.GetComponent<exSprite>();
		
		for (int i = 0;i < segmentGO.Length; i++)
		{
			spriteSegment[i] = segmentGO[i].GetComponent<exSprite>();
		}
	}
	
	void Start () {
		SetType();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
