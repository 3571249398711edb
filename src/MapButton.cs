/*
 * Shows one numbered level node on the map by switching which of four child renderers is visible
 * and, for closed or partly starred nodes, swapping the red button's atlas sprite. MapCamera
 * assigns buttonType in its Awake, and the setter runs SetType at once. Start then runs SetType2,
 * which hides every renderer again and applies its own look, so SetType2's result is what stays
 * visible. SetFBAvatar attaches a mirrored friend placeholder that MapCamera fills in afterwards.
 */
using UnityEngine;

public class MapButton : MonoBehaviour {

	public enum MapButtonTypes
	{
		TYPE_RED = 0,
			TYPE_STAR_1 = 1,
			TYPE_STAR_2 = 2,
			TYPE_STAR_3 = 3,
			TYPE_CLOSED = 4,
			TYPE_CURRENT = 5,
			TYPE_SOME_STARTS = 6,
			TYPE_COMPLETED = 7
	}


	/// <summary>
	/// Level number shown by mapString, matched against level ids and friend scores, and used to
	/// pick the snow sprites for 21 to 35.
	/// </summary>
	public int number;
	public MapButtonTypes _buttonType;
	public MapString mapString;
	public bool hidden;
	
	/// <summary>
	/// Sprite name for TYPE_SOME_STARTS, built by MapCamera from three sub-quest statuses; SetType2
	/// appends "-snow" for numbers 21 to 35.
	/// </summary>
	public string starsHash;
	
	public GameObject redButton;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	
	public MapButtonTypes buttonType
	{
		get
		{
			return _buttonType;				
		}
		set
		{
			_buttonType = value;
			SetType();
		}
	}

	[HideInInspector]
	public GameObject fbPlaceHolderPrefab;

	public bool isFlipped;
	
	public bool isNeedToShowPopups = true;

	/// <summary>
	/// Writes the number as text, so 7 becomes "7"; the MapString setter rebuilds its letter
	/// sprites straight away.
	/// </summary>
	void Awake() {
		mapString.text = "" + number;
	}

	void SetType()
	{
		redButton.renderer.enabled = false;
		star1.renderer.enabled = false;
		star2.renderer.enabled = false;
		star3.renderer.enabled = false;
		if (buttonType == MapButtonTypes.TYPE_RED || buttonType == MapButtonTypes.TYPE_CURRENT) {
			
			redButton.renderer.enabled = true;
		} else if (buttonType == MapButtonTypes.TYPE_STAR_1) {
			
			star1.renderer.enabled = true;
		} else if (buttonType == MapButtonTypes.TYPE_STAR_2) {
			
			star2.renderer.enabled = true;
		} else if (buttonType == MapButtonTypes.TYPE_STAR_3) {
			
			star3.renderer.enabled = true;
		} else if (buttonType == MapButtonTypes.TYPE_CLOSED) {
			
			redButton.renderer.enabled = true;

			exSprite sprite = redButton.GetComponent<exSprite>();
			
			if (sprite != null)
			{
				// Strict bounds: 21 through 35 get the snow variant, while 20 and 36 do not.
				if (number>20 && number<36)
				{
					sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("roll-snow"));
				}
				else 
				{
					sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("roll"));
				}
			}

			// Closed nodes hide their number label, which must be a child named "String".
			transform.FindChild("String").gameObject.SetActive(false);
		}
	}
	
	void SetType2() {
		redButton.renderer.enabled = false;
		star1.renderer.enabled = false;
		star2.renderer.enabled = false;
		star3.renderer.enabled = false;
		// Unlike SetType, only star3 can be shown here, and the current level shows no red button
		// at all.
		if (buttonType == MapButtonTypes.TYPE_COMPLETED) {

            star3.renderer.enabled = true;
		} else if (buttonType == MapButtonTypes.TYPE_CURRENT) {
			
            redButton.renderer.enabled = false;
			
		} else if (buttonType == MapButtonTypes.TYPE_CLOSED) {
			
			redButton.renderer.enabled = true;

			exSprite sprite = redButton.GetComponent<exSprite>();
			
			if (sprite != null)
			{
				if (number>20 && number<36)
				{
					sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("roll-snow"));
				}
				else 
				{
					sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("roll"));
				}
			}
			
			transform.FindChild("String").gameObject.SetActive(false);
		} else if (buttonType == MapButtonTypes.TYPE_SOME_STARTS) {
			
			redButton.renderer.enabled = true;

			exSprite sprite = redButton.GetComponent<exSprite>();	
			if (sprite != null)
			{
				if (number>20 && number<36)
				{
					sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(starsHash + "-snow"));
				}
				else 
				{
					sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(starsHash));
				}
			}
		} 
	}

	// Use this for initialization
	void Start () {
	
		// Deactivating stops later Update calls, but the rest of Start still runs.
		if (hidden) {
			
			gameObject.SetActive(false);
		}

		SetType2();

		
		SpriteTexturesController.ChangeTextures(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public GameObject SetFBAvatar()
	{
		// Loads the prefab from Resources once and keeps it in the field for later calls.
		if (fbPlaceHolderPrefab == null) {
			fbPlaceHolderPrefab = Resources.Load("fbPlaceholder") as GameObject;	
		}
		
		if (fbPlaceHolderPrefab == null) {
			return null;	
		}
		
		
		// Each call creates another placeholder; nothing here removes earlier ones.
		GameObject placeHolder = Instantiate(fbPlaceHolderPrefab) as GameObject;

		SpriteTexturesController.ChangeTextures(placeHolder);
		
		// MapCamera.Start looks up this exact name to hide the placeholder's renderer.
		placeHolder.name = "fbPlaceHolder" ;
		placeHolder.transform.parent = this.transform;

		// The branches mirror each other: flipped nodes get the placeholder 47 units to the left
		// at normal scale, others 47 units to the right with x scale -1.
		if (isFlipped) {
			placeHolder.transform.localPosition = new Vector3(-47f,60,-1);
			placeHolder.transform.localScale = new Vector3(1,1,1);
		} else {
			placeHolder.transform.localPosition = new Vector3(47,60,-1);
			placeHolder.transform.localScale = new Vector3(-1,1,1);
		}

		return placeHolder;
	}
	
}
