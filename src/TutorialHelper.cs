/*
 * Creates Tutorial panels from a prefab by tutorial number, and Config records each number so it
 * is shown only once. Each panel gets its localized text and the tutorialObjects entry whose num
 * matches. When a panel is destroyed, OnEndHandler reports its number through
 * TutorialCompletedAction and, if the entry names a follow-up, shows that one after a short delay.
 * The object survives scene loads, and only the first copy to wake takes instance.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class TutorialHelper : MonoBehaviour
{
    public delegate void TutorialCompleted(int num);

    public static TutorialHelper instance { get; private set; }

    public GameObject tutorial_prefab;
	public TutorialObjectContent[] tutorialObjects;
	public TutorialCompleted TutorialCompletedAction;    
    public TutorialCompleted TutorialShowWasComplete;

    private Tutorial tutorial = null;
    
	private int curentTutorialNumber = -1;
    void Awake()
	{
		DontDestroyOnLoad(gameObject);	
		if (instance == null)
        {
			instance = this;
		}		
		tutorial = null;
	}
	
	void Start () {
		
	}
	
	void Update () {
		
	}

    public void ShowTutorial(int number, float withDelay)
    {
        StartCoroutine(ShowTutorial2(number, withDelay));
    }
    public void ShowTutorial(int number,GameObject withCustomObject,float withDelay=0)
    {

        TutorialObjectContent obj = GetAtIndex(number);

        if (obj != null)
        {            
            // Changes the shared entry, so this target stays set for later shows of that number.
            obj.indicateToObject = true;
            obj.obj = withCustomObject;
        }
        if (withDelay == 0)
        {
            ShowTutorial(number);
        }
        else
        {
            StartCoroutine(ShowTutorial2(number, withDelay));
        }
    }
    
    IEnumerator ShowTutorial2(int number, float withDelay)
    {
        
        yield return new WaitForSeconds(withDelay);
        ShowTutorial(number);
    }

    public bool ShowTutorial(int number)
    {
        
        // An already shown number returns false. It also clears TutorialCompletedAction unless the
        // last panel chains to another tutorial.
        if (Config.IsTotorialWasShown(number))
        {
            if (tutorial != null && tutorial.content.showOtherTutorialOnEnd == -1)
                TutorialCompletedAction = null;
                
            return false;            
        }		
				
		curentTutorialNumber = number;
        GameObject tutorialGO = null;
        tutorialGO = Instantiate(tutorial_prefab) as GameObject;
        
        if (tutorialGO == null)
            throw new System.Exception("something happend");

		tutorial = tutorialGO.GetComponent<Tutorial>();
        if (tutorial == null)
            throw new System.Exception("something happend");

		// The key is "TUTORIAL_" plus two digits, e.g. 3 gives "TUTORIAL_03".
		tutorial.text = Localization.GetText("TUTORIAL_"+String.Format("{0:00}",number));
		tutorial.endHandlerAction = OnEndHandler;
        tutorial.showCompleteHandlerAction = OnTutorialShowComplete;
        // Without a matching entry the prefab's own content stays in place.
        TutorialObjectContent content = GetAtIndex(number);
        if(content != null)			
			tutorial.content  = content;
		else{			
		}

        // Marked as shown as soon as the panel is created, before it is dismissed.
        Config.SetTutorialWasShown(number, true);
        return true;        
    }

    private void OnTutorialShowComplete()
    {
        if (TutorialShowWasComplete != null)
        {
            // Fires with 0, and only once per assignment.
            TutorialShowWasComplete(0);
            TutorialShowWasComplete = null;
        }
    }

    private TutorialObjectContent GetAtIndex(int index)
    {
        // Matches on num, not on array position; the first match wins.
        foreach (TutorialObjectContent item in tutorialObjects)
        {
            if (item.num == index)
                return item;
        }return null;
    }

    private void OnEndHandler()
    {
		try{
			// Read before tutorial is cleared. Any exception in this block is logged and not
			// rethrown.
			int otherTutorial = tutorial.content.showOtherTutorialOnEnd;
			tutorial = null;
			if (TutorialCompletedAction != null)
			{				
				TutorialCompletedAction(curentTutorialNumber);				
			}
			if(otherTutorial != -1){
				ShowTutorial(otherTutorial, 0.51f);
			}					
		}catch(Exception e){
			Debug.LogError("Fix me "+e.Message);
		}finally{			
		}
    
    }

    void OnDestroy()
    {
        instance = null;
        curentTutorialNumber = -1;
    }

}
