/*
 * Drives one box in the castle bonus grid: it slides into place, fades from its base color to
 * white, accepts a single click, and plays an open, fail or gold-leak animation. castleCamScript
 * sets its row, column and percentage and calls MoveBox to bring a row into play. The clicked box
 * reports to castleCamScript through BoxOpened, and castleCamScript then opens the other boxes
 * with OpenBox(delay). iGlobalRate is shared by every box and is the coin amount the percentage
 * applies to.
 */
using UnityEngine;

public class boxPrefabScript : MonoBehaviour {
	
	private const float fDelay = 1.5f;
	private const int boxTypeWin = 1;
	private const int boxTypeFail = 2;
	
	public bool bNeedProcessing;
	
	private int _rowNumber;
	private int _colNumber;
	
	public int rowNumber {
		get { return _rowNumber; }
		set { _rowNumber = value; }
	}
	public int colNumber {
		get { return _colNumber; }
		set { 
			_colNumber = value;
			// Looked up here too, since the castle's Start may set this before the box's Start.
			_exSprite = gameObject.GetComponent<exSprite>();
			
			//left numeration
			if(_colNumber > 3) {
				// Columns mirror around the middle: columns 1 to 5 map to animation indices 1, 2,
				// 3, 2, 1.
				_animIndex = 6 - _colNumber;
			} else {
				_animIndex = _colNumber;
			}
		
			if(_exSprite != null) {
				_exSprite.SetSprite(_exSprite.atlas, _exSprite.atlas.GetIndexByName(string.Format("BonusLevelCastle_Box_{0:00}_Open_01", _animIndex)), false);
			}
			
			// Columns 1 and 2 are flipped horizontally to mirror columns 5 and 4, which share
			// their artwork.
			if(_colNumber < 3) {
				_exSprite.scale = new Vector2(-1 * _exSprite.scale.x, _exSprite.scale.y);
			}
		}
	}
	
	public static int iGlobalRate;
	private int _iCurrentPercentage;
	public int iCurrentPersentage {
		get { return _iCurrentPercentage; }
		set { 
			// Values outside 0 to 100 fall back to 10; 0 marks a failing box.
			if(value >= 0 && value <= 100)
				_iCurrentPercentage = value; 
			else 
				_iCurrentPercentage = 10;
		}
	}
	
	private exSprite _exSprite;
	private exSpriteAnimation _exSpriteAnimation;
	
	/// <summary>
	/// Uses integer math: with iGlobalRate 150 and 40 percent, 150 * 40 / 100 = 60.
	/// </summary>
	public int winCount { get { return (iGlobalRate * _iCurrentPercentage / 100);} } 
	
	private int _animIndex;
	
	public void OpenBox(float fOPenDelay) {
		Invoke("OpenBox", fOPenDelay);
		// Cleared now, before the delayed OpenBox runs, so boxes the castle opens after a pick
		// never play the gold leak. Only a clicked box keeps the true value set in Start.
		bUseGoldLeak = false;
	}
	
	public void OpenBox() {
		if(_iCurrentPercentage > 0) {
			//Success
			//open	
			_exSpriteAnimation.Play(string.Format("box{0:00}open", _animIndex));
			
			Transform goText = transform.FindChild("boxText");
			if(goText != null) {
				Debug.Log("-----------");
				goText.gameObject.SetActive(true);
				goText.gameObject.GetComponent<MeshRenderer>().enabled = true;
				goText.gameObject.GetComponent<TextMesh>().text = (iGlobalRate * _iCurrentPercentage / 100).ToString();
				
				iTween.MoveTo(goText.gameObject, iTween.Hash("y", 25, "time", fDelay, "delay", 0.3f, "islocal", true));
			}
			
			if(bUseGoldLeak) {
				Invoke ("goldLeak", fDelay);
			}
		
		} else {
			//fail
			_exSpriteAnimation.Play(string.Format("box{0:00}fail", _animIndex));
		}
	}
	
	private void goldLeak() {
		//goldLeak!
		_exSpriteAnimation.Play(string.Format("box{0:00}goldleak", _animIndex));
	}
	
	public void MoveBox() {
		iTween.MoveBy(gameObject, iTween.Hash("y", -25, "time", fDelay, "islocal", true));
		// Clicks are accepted only after the slide finishes, when BoxMoved runs.
		Invoke ("BoxMoved", fDelay);
		timeout = 0.0f;
		bDeShadow = true;
	}
	
	private void BoxMoved() {
		bNeedProcessing = true;
	}

	// Use this for initialization
	void Start () {
		_exSprite = gameObject.GetComponent<exSprite>();
		if(_exSprite == null)
			Debug.Break();
		_exSpriteAnimation = gameObject.GetComponent<exSpriteAnimation>();
		if(_exSpriteAnimation == null)
		 	Debug.Break();

		calorBase = _exSprite.color;
		
		bNeedProcessing = false;
		
		timeout = 0;
		bDeShadow = false;
		bUseGoldLeak = true;
	}

 private Color calorBase;

    // Update is called once per frame
    void Update () {

		if(bNeedProcessing) {
			if(Input.GetMouseButtonDown(0)) {
				// The hit test uses a rectangle of the collider's size, centred on the box
				// position, in world units.
				Vector3 realTap = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, gameObject.GetComponent<Transform>().position.z));
				
				Rect exitRect = new Rect(gameObject.GetComponent<Transform>().position.x - gameObject.GetComponent<BoxCollider>().size.x/2, gameObject.GetComponent<Transform>().position.y - gameObject.GetComponent<BoxCollider>().size.y / 2, gameObject.GetComponent<BoxCollider>().size.x, gameObject.GetComponent<BoxCollider>().size.y);
				if(exitRect.Contains(realTap)) {
					// Cleared first so the box reacts to one click only.
					bNeedProcessing = false;
					clickProccesing();
				}
			}
		}
		
		if(bDeShadow) {
			
			if(_exSprite != null) {
				// Fades from the starting color to white over 0.75 seconds after MoveBox.
				_exSprite.color = Color.Lerp(calorBase, Color.white, timeout/0.75f);
			}
			
			timeout += Time.deltaTime;
			if(timeout >= 0.75f)
				bDeShadow = false;
		}
	}
	
	private float timeout;
	private bool bDeShadow;
	private bool bUseGoldLeak;
	
	private void clickProccesing() {
		
		Debug.Log(_colNumber + " " + _rowNumber + "clickProccesing");
		
		OpenBox();
		
		castleCamScript goCastleCamScript = (castleCamScript)Camera.main.GetComponent<castleCamScript>();
		if(goCastleCamScript != null) {
			goCastleCamScript.BoxOpened(_rowNumber, _colNumber);
		}
	}
}
