/*
 * Draws a row of progress segments as child sprites of this object, always building
 * MAX_SEGMENT_COUNT of them, each shown as fill, empty or none. CreateProgress makes the list on
 * first use through OnInit, destroys the previous segments and instantiates new ones through
 * CreateSegment. It can also place a copy of the last filled segment in front of it and play that
 * copy's Animation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ShopProgress_script : MonoBehaviour {
	
	enum SEGMENT_TYPE
	{
		fill,
		empty,
		none
	};
	
	public GameObject _prefab_Segment;
	
	List<GameObject> segmentList;	
	
	int MAX_SEGMENT_COUNT = 15;
	int curActiveSegment = -1;
	
	bool isInit = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void FadeIn(GameObject tmp)
	{
		tmp.GetComponent<Animation>().Play();
	}
	
	GameObject CreateSegment(int num, SEGMENT_TYPE type)
	{
		float width = 66f;
		float padding = 0f;
	
		GameObject _segment = UnityEngine.Object.Instantiate(_prefab_Segment) as GameObject;
        _segment.transform.parent = gameObject.transform;		//ставим родителя
		
		exSprite mySprite = _segment.GetComponent<exSprite>();
		
		// Segments start 66 units left of this object and step right by one sprite width each;
		// e.g. num 2 with sprite width 20 gives x = parent.x - 66 + 40.
		_segment.transform.position = new Vector3(gameObject.transform.position.x - width + (mySprite.width + padding) * num, gameObject.transform.position.y, gameObject.transform.position.z - 0.1f);
		
		if (type == SEGMENT_TYPE.fill)
		{			
			mySprite.SetSprite(mySprite.atlas, mySprite.atlas.GetIndexByName("ShopMenu_ProgresFill"));
		}
		else
		if (type == SEGMENT_TYPE.empty)
		{			
			mySprite.SetSprite(mySprite.atlas, mySprite.atlas.GetIndexByName("ShopMenu_ProgresEmpty"));
		}
		else
		if (type == SEGMENT_TYPE.none)
		{			
			mySprite.SetSprite(mySprite.atlas, mySprite.atlas.GetIndexByName("ShopMenu_ProgresNone"));
		}
		return _segment;
	}
	
	public void CreateProgress(int totalSegment, int activeSegment, bool isBlinkLastSegment)
	{
		OnInit();
		// Only activeSegment is compared, so a call that changes just totalSegment or the blink
		// flag is ignored; the -1 start value makes the first call always build.
		if (curActiveSegment == activeSegment)
		{
			return;
		}
		curActiveSegment = activeSegment;
		foreach(GameObject go in segmentList)
		{
			Destroy(go);
		}
		segmentList.Clear();
	
		for (int i = 0 ; i < MAX_SEGMENT_COUNT ; i++)
		{
			SEGMENT_TYPE curType = SEGMENT_TYPE.fill;
			
			// totalSegment wins over activeSegment; e.g. total 5, active 3 gives fill for 0-2,
			// empty for 3-4 and none for 5-14.
			if (i >= totalSegment)
			{
				curType = SEGMENT_TYPE.none;
			}
			else
			if (i >= activeSegment)
			{
				curType = SEGMENT_TYPE.empty;
			}			
			
			GameObject goSegment = CreateSegment(i, curType);
			segmentList.Add(goSegment);
			
			// A second segment is created at the same spot, then the original is pulled 0.1 nearer
			// in z and plays its Animation over the static copy.
			if ((activeSegment - 1) == i && isBlinkLastSegment)
			{
				GameObject goSegmentNext = CreateSegment(i, curType);
				segmentList.Add(goSegmentNext);
				goSegment.transform.position = new Vector3(goSegment.transform.position.x,goSegment.transform.position.y,goSegment.transform.position.z - 0.1f);
				FadeIn(goSegment);
			}			
		}
	}
	
	void OnInit()
	{
		if (isInit)
		{
			return;
		}
		isInit = true;
		segmentList = new List<GameObject>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
