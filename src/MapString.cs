/*
 * Draws a string as sprite letters from the letter prefab's atlas, with several lines and left,
 * right or centred alignment. CreateString maps each character to a sprite name and reuses or
 * creates one child per letter while summing line widths. A second pass then places the letters.
 * Setting text rebuilds the letters when the value changed, after destroying children that are no
 * longer needed.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapString : MonoBehaviour
{
	List<GameObject> letters = new List<GameObject>();
	/// <summary>
	/// Width and letter count per line, indexed by line, so a text can hold at most 99 line breaks.
	/// </summary>
	float[] length = new float[100];
	int[] lettersInLine = new int[100];
	
	string lastText=string.Empty;
	
	public string prefix = string.Empty;
	
	public string _text;
	public float offset;
	public bool toUpper = true;
	public bool leftCorner;
	public bool rightCorner;
	
	public bool centerVertical;
	public float verticalDistance = 25;
	private int lineCount;
	
	public Color color = new Color(1, 1, 1, 1);
	public GameObject spritePrefab;
	
	public string text
	{
		get
		{
			return _text;
		}
		set
		{
			_text = value;
			textChanged();
		}
	}
	
	void Start()
	{
		CreateString();
		lastText = _text;
	}
	
	private Vector3 curScale;
	private bool isBlink;
	
	/// <summary>
	/// The isBlink guard keeps a second blink from saving an already enlarged scale as the size to
	/// return to.
	/// </summary>
	public void Blink()
	{
		if (isBlink == true)
			return;
	
		
		curScale = gameObject.transform.localScale;
		
		isBlink = true;
		// Grows by 0.2 in x and y over 0.1 seconds; AnimBack then returns to the saved scale, and
		// AnimFinish allows the next blink.
		iTween.ScaleTo(gameObject,  iTween.Hash("time", 0.1f, "islocal", true, "x", curScale.x + 0.2f, "y", curScale.y + 0.2f, "EaseType", iTween.EaseType.linear, "oncomplete", "AnimBack", "oncompletetarget", gameObject));
		
	}
	
	private void AnimBack()
	{
		iTween.ScaleTo(gameObject,  iTween.Hash("time", 0.1f, "islocal", true, "x", curScale.x, "y", curScale.y, "EaseType", iTween.EaseType.linear, "oncomplete", "AnimFinish", "oncompletetarget", gameObject));
	}
	
	private void AnimFinish()
	{
		isBlink = false;
	}
	
	void CreateString()
	{
		int l = 0;
		length[l] = 0;
		lineCount = 0;
		lettersInLine[l] = 0;
		
		int c = 0;
		bool skipSpecialSymbols = false;
		string s = string.Empty;
		
		for (int i=0; i<_text.Length; i++)
		{
			// Characters between '&' and ';' are collected raw into s, so "&star;" looks up the
			// prefixed sprite "star"; outside such a sequence each character is upper-cased on its
			// own.
			if (!skipSpecialSymbols)
			{
				s = "" + _text[i];
				s = s.ToUpper();
			}
			
			if (skipSpecialSymbols)
			{
				if ("" + _text[i] == ";")
				{
					skipSpecialSymbols = false;
				}
				else
				{
					s+= "" + _text[i];
					continue;
				}
			}
			
			if (s == "|")
			{
				s = "OR";
			}
			else if (s == " ")
			{
				s = "Space";
			}
			else if (s == "/")
			{
				s = "slash";
			}
			else if (s == ":")
			{
				s = "dvoetochie";
			}
			else if (s == "\"")
			{
				s = "kavichki";
			}
			else if (s == ".")
			{
				s = "Dot";
			}
			else if (s == "?")
			{
				s = "quest_sym";
			}
			else if (s == "\\" || s == "\n")
			{
				// A backslash or newline starts a new line and creates no letter.
				l++;
				lineCount++;
				length[l] = 0;
				lettersInLine[l] = 0;
				continue;
			}
			else if (s == "&")
			{
				skipSpecialSymbols = true;
				s = string.Empty;
				continue;
			}
			
			s = prefix + s;
			
			GameObject letter;
			
			// Letter objects are reused by position, so a rebuild only instantiates letters beyond
			// those already kept.
			if (c < letters.Count)
			{
				letter = letters[c];
			}
			else
			{
				letter = (GameObject)(Instantiate(spritePrefab));
				letter.transform.parent = gameObject.transform;
				letter.transform.localScale = new Vector3(1, 1, 1);
				letter.transform.localRotation = gameObject.transform.localRotation;
				letters.Add(letter);
			}
			
			exSprite sprite = letter.GetComponent<exSprite>();
			
			int index = sprite.atlas.GetIndexByName(s);
			
			// An unknown sprite name leaves the letter showing the sprite it had before.
			if (index != -1)
			{
				sprite.SetSprite(sprite.atlas, index);

			}
			
			
			sprite.color = color;
			
			
			// Each letter adds its width minus offset to its line's length.
			length[l]+=sprite.width - offset;
			
			lettersInLine[l]++;
			
			s = string.Empty;
			c++;
		}
		
		
		// Leading empty lines are skipped so alignment uses the first line that has letters.
		int firstLine = 0;
		while (firstLine < lineCount && lettersInLine[firstLine] == 0) firstLine++;
		float startX = 0;
		if (leftCorner)
		{
			startX = 0;
		} else if (rightCorner){
			
			startX = -length[firstLine];
		}else
		{
			startX = -length[firstLine]/2;
		}
		
		
		float verticalOffset = 0;
		
		if (centerVertical)
		{
			// Example: two lines (lineCount 1) with verticalDistance 25 give an offset of 25, so
			// the lines sit at y 25 and 0.
			verticalOffset = verticalDistance*(lineCount+1)*0.5f;
		}
		
		
		l=firstLine;
		c=0;
		int countInLine = 0;
		for (;c<letters.Count; c++)
		{
			GameObject letter = letters[c];
			// Each letter is centred half its width past the previous edge. With two letters 20
			// wide, offset 0 and centred alignment, startX begins at -20 and the centres land at
			// -10 and 10.
			startX+= letter.GetComponent<exSprite>().width/2 - offset/2;
			
			letter.transform.localPosition = new Vector3(startX, -verticalDistance*l+verticalOffset, -5);
			
			startX+=letter.GetComponent<exSprite>().width/2 - offset/2;
			
			countInLine++;
			
			// Lines with zero letters are skipped when moving to the next line.
			if (countInLine == lettersInLine[l])
			{
				l++;
				while (l < lineCount && lettersInLine[l] == 0) l++;
				if (leftCorner)
				{
					startX = 0;
				} else if (rightCorner){
					
					startX = -length[l];
				}else
				{
					startX = -length[l]/2;
				}
				
				countInLine = 0;
			}
		}
	}
	
	void textChanged()
	{
		// Rebuilds only when the value differs from what was last drawn.
		if (lastText != _text)
		{
			int childC = gameObject.transform.childCount;
			// children count
			
			int tchildCount = 0;
			// Line breaks are skipped and each "&...;" sequence counts as one letter.
			bool inFrame = false;
			for (int i=0; i<_text.Length; i++)
			{
				char letter = text[i];
				
				if (inFrame) {
					if (letter == ';') { inFrame = false; tchildCount++; }
					continue;
				}
				if (letter == '&') { inFrame = true; continue; }
				if (letter == '\\' || letter == '\n') {
					continue;	
				}
				
				tchildCount++;
			}
			
			
			// Surplus children are removed from the end. Taking them out of letters matters
			// because Destroy only takes effect at the end of the frame, and CreateString walks
			// that list.
			for (;childC>tchildCount;childC--)
			{
				Transform letter = gameObject.transform.GetChild(childC-1);
				
				letters.Remove(letter.gameObject);
				
				Destroy(letter.gameObject);
			}
			
			
			CreateString();
			
			
			lastText = _text;
			
		}
	}
	
	void Update () {}
}
