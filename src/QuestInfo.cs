/*
 * Displays one numbered quest's photo, remaining-count text, ok and fail markers. On Start it
 * loads the level photo, resets the value and subscribes StatusChanged to
 * GameCompleteController.QuestStatusChanged. Each event carrying this quest's number sets the
 * maximum, the fail or done flag and a clamped value. Setting questValue refreshes the markers
 * through UpdateStatus.
 */
using UnityEngine;

public class QuestInfo : MonoBehaviour {
	
	
	public int number;
	
	public exSprite photo;
	
	public MapString count;
	
	public GameObject okState;
	public GameObject failState;
	
	public GameObject progressStart;
	public GameObject progressEnd;
	public GameObject progressContent;
	
	public Material matNotCompleted;
	public Material matCompleted;
	/// <summary>
	/// Write-only: stores the maximum, shows it in count, and once the quest is done pulls
	/// questValue up to it.
	/// </summary>
	public int maxQuestValue
	{
		set
		{		
			_maxQuestValue = value;
			
			count.text = _maxQuestValue.ToString();
			
			if(isDone)
				questValue = _maxQuestValue;
		}
	}
	int _maxQuestValue = 0;
	
	
	int _questValue = 0;
	public int questValue
	{
		get
		{
			return _questValue;
		}
		set
		{
			// UpdateStatus runs only when the value actually changes, so repeated equal values do
			// nothing.
			if(_questValue != value)
			{
				_questValue = value;
				UpdateStatus();
			}
			
		}
	}
	
	public exAtlas photoAtlases;
	
	// Use this for initialization
	void Start () 
	{
		
		if(photoAtlases != null)
		{
			int currLevelNum = Config.getCurrenLevel();
			
			// Frame name built from the level and this quest's number; for example, level 3 with
			// quest 2 gives Level-03.2.
			string photoIndex = string.Format("Level-{0:00}.{1:0}",currLevelNum,number);
			
			photo.SetSprite(photoAtlases, photoAtlases.GetIndexByName(photoIndex), false);
			
		}
		
		questValue = 0;
		
		// The content's starting local position is kept as the reference position for the progress
		// bar.
		maxPosition = progressContent.gameObject.transform.localPosition;
		
		
		// Every instance subscribes to the same static event; StatusChanged filters by number.
		GameCompleteController.QuestStatusChanged += StatusChanged;
		photo.gameObject.renderer.material = matNotCompleted;
		
        // A quest already recorded as complete in Config shows the completed material from the
        // start.
        if (Config.getLevelSubQuestStatus(number, Config.getCurrenLevel()))
        {
            photo.gameObject.renderer.material = matCompleted;
        }

        okState.SetActive(false);
        failState.SetActive(false);

		UpdateStatus();
	}
	
	Vector3 maxPosition;
	public bool isDone = false;
	bool isFail = false;
	
	/// <summary>
	/// Keeps the done sound and pulse to a single run even if UpdateStatus is called again.
	/// </summary>
	bool alreadyProcessed = false;
	
	void UpdateStatus()
	{
		if(isFail)
		{
			count.gameObject.SetActive(false);
			okState.SetActive(false);
			failState.SetActive(true);
		}
		
		if(isDone && !alreadyProcessed)
		{
			alreadyProcessed = true;
			
			count.gameObject.SetActive(false);
			okState.SetActive(true);
			failState.SetActive(false);
			
			photo.gameObject.renderer.material = matCompleted;
			
			// A maximum of 0 completes silently, without the sound or the pulse.
			if(_maxQuestValue > 0)
			{
				bgMusicController.instance.PlayEffect(AudioEffect_.effect_questComplete);
				
				iTween.ScaleBy(photo.gameObject, iTween.Hash("x",1.2f, "y",1.2f, "time" , 0.3f, "easetype" , iTween.EaseType.linear ));
				// Scales back by 1/1.2 after the 0.3 s delay, so the photo ends at its original
				// size.
				iTween.ScaleBy(photo.gameObject, iTween.Hash("delay",0.3f,"x",1/1.2f, "y",1/1.2f, "time" , 0.3f, "easetype" , iTween.EaseType.linear ));
			}
		}
	}
	
	void UpdateProgressBar()
	{
		if( isDone && alreadyProcessed)
		{
			return;
		}
		
		if( _questValue == 0 && !isDone)
		{
			progressEnd.SetActive(false);
		progressContent.SetActive(false);
			return;
		}
		
		progressEnd.SetActive(true);
		progressContent.SetActive(true);
		
		//выставляем ширину
		float moveX = maxPosition.x;
		if(_questValue != _maxQuestValue)
		{
			moveX = -1* maxPosition.x + 2*((float)_questValue/(float)_maxQuestValue)*maxPosition.x;
		}
		progressContent.transform.localPosition = new Vector3(moveX, maxPosition.y, maxPosition.z);
		
		//выставляем скейл : ставим ровно на столько, на сколько удалось сдвинуть картинку
		float scaleX = 1.0f;
		if(_questValue != _maxQuestValue)
		{
			scaleX = (float)_questValue/(float)_maxQuestValue;
		}
		progressContent.transform.localScale = new Vector3(scaleX, 1, 1);
		progressEnd.transform.localPosition = progressContent.transform.localPosition;
	}
	
	
	
	/// <summary>
	/// Handles the broadcast for every quest and ignores other numbers. A fail clears done, zeroes
	/// the value and shows the fail marker. Otherwise the value is clamped to maxValue, and
	/// reaching that value marks the quest done.
	/// </summary>
	public void StatusChanged(int questNumber, int currValue, int maxValue, bool _isFail = false)
	{
		if(questNumber != number)
			return;
		
		maxQuestValue = maxValue;
		
		isFail = _isFail;
		if(_isFail)
		{
			isDone = false;
			questValue = 0;
			UpdateStatus();
			return;
		}
		

		// For example, currValue 7 with maxValue 5 sets isDone and stores 5, while currValue 3
		// stores 3 and shows 2 remaining in count.
		if(currValue>= maxValue)
		{
			isDone = true;
		}
		
		//если значение больше макс, то убираем его
		questValue = (currValue<maxValue)?currValue:maxValue;

		//если еще не выполнен со значением вот поменяй
		if(!isDone)
			count.text = (maxValue - questValue).ToString();
	}
}
