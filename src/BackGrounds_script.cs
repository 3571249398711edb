/*
 * Drives the menu background. Awake caches named child objects, and SetBGType then shows or hides
 * the background by type. The first switch to the main type starts the cloud motion on the Sky
 * child and a timer that keeps re-arming itself to play the duck animation. HideHelpers shrinks
 * the two help callouts under the fox to zero width.
 */
using UnityEngine;

public class BackGrounds_script : MonoBehaviour 
{	
	public exAtlas[] exBgAtlas;
	
	private GameObject _fieldGO;
	private GameObject _bushGO;
	private GameObject _roadsGO;
	private GameObject _skyGO;
	private GameObject _foxGO;
	private GameObject _grassGO;
	private GameObject _eyesGO;
	private GameObject _legGO;

	private GameObject _duck;
	private GameObject _ray;
	
	private bool isDuckShowInvoke;
	
	/// <summary>
	/// Latches on the first switch to bgMain so the cloud motion and the duck timer start only
	/// once, however often the main background is shown again.
	/// </summary>
	private bool isFirstStart = false;
	
	public _BackGroundsTypes bgType = _BackGroundsTypes.bgNone;
	
	/// <summary>
	/// Runs on an Invoke timer and re-arms itself on every run, so the loop never stops. The duck
	/// animation plays only while the background type is bgMain at that moment.
	/// </summary>
	private void OnShowDuck()
	{
		if(bgType == _BackGroundsTypes.bgMain)
		{
			_duck.GetComponent<exSpriteAnimation>().PlayDefault();
		}

		// Random.Range with int arguments excludes the upper bound, so the next call comes 11 to
		// 15 seconds later.
		Invoke("OnShowDuck", 10 + Random.Range(1, 6));
	}
	
	/// <summary>
	/// bgMain activates the object, bgNone leaves the active state as it is, and every other type
	/// deactivates the whole background.
	/// </summary>
	public void SetBGType(_BackGroundsTypes type)
	{
		bgType = type;
		
		exSprite spriteCurrent = gameObject.GetComponent<exSprite>();
		
		if(bgType == _BackGroundsTypes.bgMain)
		{
			gameObject.SetActive(true);
			
			if(!isFirstStart)
			{
				isFirstStart = true;
				
				_skyGO.GetComponent<BackGroundsClouds_script>().StartSkyMove();
				
				Invoke("OnShowDuck", 10.0f);
			}
		}
		else if(bgType == _BackGroundsTypes.bgNone)
		{
			
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Each lookup goes through FindChild(...).gameObject, so a renamed or missing child throws
	/// here rather than returning null.
	/// </summary>
	void Awake()
	{
		//Считываем игровые объекты
		_roadsGO 	= gameObject.transform.FindChild("SpriteRoads").gameObject;
		_fieldGO 	= gameObject.transform.FindChild("SpriteField").gameObject;
		_skyGO		= gameObject.transform.FindChild("Sky").gameObject;
		_foxGO		= gameObject.transform.FindChild("SpriteFox").gameObject;
		_grassGO	= gameObject.transform.FindChild("SpriteGrass").gameObject;
		
		_eyesGO 	= _foxGO.transform.FindChild("SpriteFoxEyesTwink").gameObject;
		_legGO		= _foxGO.transform.FindChild("SpriteLegAnim").gameObject;

		_duck		= gameObject.transform.FindChild("Duck").gameObject;
		_ray		= gameObject.transform.FindChild("Ray").gameObject;
	}
	
	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void HideHelpers()
	{
		GameObject help1GO = _foxGO.transform.FindChild("Help1").gameObject;
		
		if(help1GO != null)
		{
			GameObject helpArrow1GO = help1GO.transform.FindChild("HelpArrow").gameObject;
			GameObject helpString1GO = help1GO.transform.FindChild("HelpString").gameObject;
			
			// The arrow starts shrinking 0.2 s after the text, and both take 0.4 s to reach zero
			// width.
			iTween.ScaleTo(helpArrow1GO, iTween.Hash("x", 0.0f, "time", 0.4f, "delay", 0.2f));
			iTween.ScaleTo(helpString1GO, iTween.Hash("x", 0.0f, "time", 0.4f));
		}
		
		help1GO = _foxGO.transform.FindChild("Help2").gameObject;
		
		if(help1GO != null)
		{
			GameObject helpArrow1GO = help1GO.transform.FindChild("HelpArrow").gameObject;
			GameObject helpString1GO = help1GO.transform.FindChild("HelpString").gameObject;
			
			iTween.ScaleTo(helpArrow1GO, iTween.Hash("x", 0.0f, "time", 0.4f, "delay", 0.2f));
			iTween.ScaleTo(helpString1GO, iTween.Hash("x", 0.0f, "time", 0.4f));
		}
	}
}
