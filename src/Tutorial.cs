/*
 * Shows one tutorial panel: a board that slides in from the top or bottom edge of the camera view,
 * word-wrapped text, and optionally an arrow from the board to a target object plus a copy of a
 * custom object. Start pauses the game, positions the panel and aims the arrow. Once 0.6 s of real
 * time have passed, Update closes the panel on a click or Escape. OnEnd slides the board out and
 * destroys the object after that slide, and OnDestroy then fires endHandlerAction once. The static
 * isShowing is true from Start until OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class TutorialObjectContent
{
    public string name;
    public int num;    
    public bool isCustomObj = false;    
    public GameObject obj;
    public bool showOnTop;
    public bool indicateToObject = true;
    /// <summary>
    /// Number of another tutorial that TutorialHelper shows after this one ends; -1 means none.
    /// </summary>
    public int showOtherTutorialOnEnd = -1;
}

public class Tutorial : MonoBehaviour {

    public delegate void EndHandler();

    /// <summary>
    /// Distance in world units the board slides, and also the extra offset below the screen when
    /// the panel is shown at the bottom.
    /// </summary>
    private const float boardHieght = 167;

    public GameObject objectToshowOnIt;
	
	public exSpriteFont textObj;
	public exSpriteFont text_tmp;
	public TutorialObjectContent content;
	
	public EndHandler endHandlerAction;
	public EndHandler showCompleteHandlerAction;

    private GameObject customObject;
    private GameObject arrow;
	public GameObject board;
	
	private bool canProseccClick = false;
    private float startTime;

    public static bool isShowing { get; private set; }

	[HideInInspector]
	public string text{
		set { 			
			SetDescription(value, textObj, text_tmp, 900);
		}
	}
	
	void Awake () {   
    	
	}
	void Start()
	{
        isShowing = true;
        startTime = Time.realtimeSinceStartup;
		// TutorialHelper assigns content after Instantiate and before Start runs. With no content
		// the panel is not positioned and the game is not paused.
		if(content == null)
			return;
        if (GameFerma.instance != null)
        {
            GameFerma.instance.pause(true);
        }        
		
		transform.parent = Camera.main.transform;        
		// On top the panel sits at y = orthographicSize. At the bottom it sits at
		// -(orthographicSize + 167), e.g. -551 for size 384, so the board starts out of view and
		// ShowHideBoard slides it in.
		transform.localPosition = new Vector3(0, (content.showOnTop?1:-1)*(Camera.main.orthographicSize+(content.showOnTop?0:1)*boardHieght), 10);
        
        if (board == null)
        {            
            board = transform.FindChild("board").gameObject;
        }
        ShowHideBoard();		
		
		arrow = transform.FindChild("arrowContainer").gameObject;
			
		objectToshowOnIt = content.obj;
        if (content.isCustomObj)
        {
            customObject = CreateCustomObject();
           
        }			

        // When no arrow is wanted the arrow is removed here; a custom copy made above stays.
        if (!content.indicateToObject || objectToshowOnIt == null)
        {
            Destroy(arrow);
            return;
        }			
		float angle = 0;
		// Angle in degrees from board to target; a purely vertical offset gives ±90, e.g. 90 for a
		// target straight above the board.
		if(objectToshowOnIt.transform.position.x - board.transform.position.x == 0 ){
			angle = 90 * Mathf.Sign(objectToshowOnIt.transform.position.y - board.transform.position.y);
		}else{
			angle = 180/Mathf.PI * Mathf.Atan2(objectToshowOnIt.transform.position.y - board.transform.position.y,objectToshowOnIt.transform.position.x - board.transform.position.x);
		}
		arrow.transform.Rotate(0, 0, angle);

		arrow.transform.position = new Vector3(objectToshowOnIt.transform.position.x, objectToshowOnIt.transform.position.y, arrow.transform.position.z);		
		
	}

    void Update()
    {
        // Clicks in the first 0.6 s of real time are ignored; real time is used so this works
        // while the game is paused.
        if (Time.realtimeSinceStartup - startTime > 0.6f)
        {
            canProseccClick = true;
            
        }
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Escape))
        {
            if (canProseccClick)
            {
                OnEnd();
            }
        }		
    }

    private void OnEnd()
    {
        canProseccClick = false;

        Destroy(arrow);
        if (customObject != null)
        {
            Destroy(customObject);
        }

        if (GameFerma.instance != null)
        {
            GameFerma.instance.pause(false);
        }        
        // Destroys the panel once the board has slid out, using the duration ShowHideBoard
        // returns.
        Destroy(gameObject, ShowHideBoard(false));        
    }

    void OnDestroy()
    {
        isShowing = false;
        if (endHandlerAction != null)
        {
            endHandlerAction();
            endHandlerAction = null;
        }
    }

    private GameObject CreateCustomObject()
    {
        // Clones the target rather than moving it, so the arrow still points at the original
        // object.
        GameObject customObject = Instantiate(objectToshowOnIt) as GameObject;
        if (customObject == null)
            return null;
        customObject.transform.parent = gameObject.transform;
        customObject.transform.localPosition = new Vector3(customObject.transform.localPosition.x, customObject.transform.localPosition.y, 0);
        return customObject;        
    }

    private float ShowHideBoard(bool isShow = true)
    {
        float t = 0.5f;
        // The two signs combine so that, at the bottom, showing moves the board up by 167 and
        // hiding moves it down again; on top both directions flip.
        iTween.MoveBy(board, iTween.Hash("y", (content.showOnTop ? -1 : 1) * (isShow ? 1 : -1) * boardHieght, "time", t, "islocal", true, "ignoretimescale", true));
        if (isShow)
        {
            // SomeFunc runs showCompleteHandlerAction once the show slide time has elapsed.
            Invoke("SomeFunc", t);
        }
        return t;
    }

    private void SomeFunc()
    {
        if (showCompleteHandlerAction != null)
        {
            showCompleteHandlerAction();
            showCompleteHandlerAction = null;
        }
    }

    /// <summary>
    /// Wraps str into fontToShow by measuring each word with tmpFont, which is switched on only
    /// while measuring.
    /// </summary>
    private void SetDescription(string str, exSpriteFont fontToShow, exSpriteFont tmpFont, float MAX_WIDTH = 330)
    {
        List<String> words = new List<string>();
        int count = 0;
        do
        {
            int index = str.IndexOf(" ", count);
            int newLine = str.IndexOf("\n", count);
            // A newline that comes before the next space ends the word and adds a separate "\n"
            // token, e.g. "Hi\nyou there" gives "Hi", "\n", "you", "there".
            if (newLine < index && newLine !=-1)
            {
                
                string tmpStr = str.Substring(count, newLine - count);
                words.Add(tmpStr);
                words.Add("\n");
                count = newLine + 1;
                continue;
            }
            // With no spaces left, the rest of the string is the last word; an empty remainder
            // ends the loop, so an empty string yields no words.
            if (index == -1)
            {
                index = str.Length;
                if (index - count <= 0)
                    break;
            }
            string word = str.Substring(count, index - count);
            words.Add(word);
            count = index+1;
        } while (count < str.Length);

        tmpFont.gameObject.SetActive(true);
        fontToShow.text = string.Empty;
        float currentWidth = 0;

        fontToShow.Commit();
        for (int i = 0; i < words.Count; i++)
        {
            string word = words[i];
            if (word == "\n")
            {
                fontToShow.text += "\n";
                currentWidth = 0;
                continue;
            }
            word += " ";
            tmpFont.text = word;
            tmpFont.Commit();
            // A word moves to a new line if it would push the line past MAX_WIDTH, unless the line
            // is still empty, so an overlong word gets a line to itself. For example, at width 850
            // a word 80 wide exceeds 900, so it starts a new line of width 80.
            if ((currentWidth + tmpFont.boundingRect.width > MAX_WIDTH) && (currentWidth > 0))
            {
                fontToShow.text += "\n";
                currentWidth = tmpFont.boundingRect.width;
            }
            else
            {
                currentWidth += tmpFont.boundingRect.width;
            }
            fontToShow.text += word;

        }
        tmpFont.gameObject.SetActive(false);
    }
}
