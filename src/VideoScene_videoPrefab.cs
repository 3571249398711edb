using UnityEngine;

/// <summary>
/// Video tile. SetVideoNum must run before SetTexture, ShowPlayButton or Destroy, since it is what
/// finds the "Play" child.
/// </summary>
public class VideoScene_videoPrefab : MonoBehaviour 
{
	
	//ссылка видео
	private string sVideoLinck;
	//номер видео 
	private int iVideoNum;
	//Открыто/закрыто
	private bool isUnLocked;
	
	private string videoLocation;
	
	private string videoPng;
	
	private GameObject _playGO;
	
	public void SetTexture(Texture2D texture)
	{
		exSprite _playSprite = null;
		exSprite _spriteCurrent = null;
		
		_playSprite = _playGO.GetComponent<exSprite>();
		_spriteCurrent = this.gameObject.GetComponent<exSprite>();
		
		_playSprite.renderer.material.mainTexture = texture;
		_spriteCurrent.renderer.material.mainTexture = texture;
	}
	
	//интерфейс
	
	//Получить ссылку видео
	public string GetVideoLinck()
	{
		// A locked tile gives out no link. Callers get an empty string, not null, until
		// SetVideoUnlock runs.
		if(!isUnLocked) return string.Empty;
		
		return sVideoLinck;
	}
	
	//Положить ссылку видео
	public void SetVideoLinck(string link)
	{
		sVideoLinck = link;
	}
	
	//Положить информацию куда идёт видео
	public void SetVideoLocation(string location)
	{
		videoLocation = location;
	}
	
	//Получить информацию куда идёт видео
	public string GetVideoLocation()
	{
		return videoLocation;
	}
	
	//Получить открыто/закрыто
	public bool GetVideoUnlock()
	{
		return isUnLocked;
	}
	
	//Открыть видео
	public void SetVideoUnlock()
	{
		isUnLocked = true;
		
		// Switches to the open-state sprite named in SetVideoNum. Unlocking before SetVideoNum
		// leaves videoPng null for the atlas lookup.
		exSprite _playSprite = gameObject.GetComponent<exSprite>();
		
		//меняем текстуру
		_playSprite.SetSprite(_playSprite.atlas, _playSprite.atlas.GetIndexByName(videoPng), false);
	}
	
	//Положить номер видео и положить текстуры, в соответствии с его статусом
	public void SetVideoNum(int num, string pngName, bool unlocked)
	{
		isUnLocked		= unlocked;
		
		iVideoNum	= num;
		
		exSprite _spriteCurrent = gameObject.GetComponent<exSprite>();
		
		videoPng = pngName;
			
		string videoName;
		
		//текстуры для закрытого
		if(!isUnLocked) 
		{
			// Locked sprites come in two sizes. Any png name containing "Main" gets the big
			// placeholder, every other name gets the small one.
			if(pngName.Contains("Main"))
			{
				videoName = "VideoMenu_VideoCloseBig";
			}
			else
			{
				videoName = "VideoMenu_VideoCloseSmall";
			}
		}
		else //либо текстуры для открытого
		{
			videoName = pngName;
		}
		
		_spriteCurrent.SetSprite(_spriteCurrent.atlas, _spriteCurrent.atlas.GetIndexByName(videoName), false);
		
		_playGO =  this.gameObject.transform.FindChild("Play").gameObject;
		// The play button is re-placed on every call, 20 units below the tile centre and one unit
		// toward the camera.
		_playGO.transform.localPosition = new Vector3(0, -20, -1);
	}
	
	public void ShowPlayButton(int opacity)
	{
		// A locked tile can be faded out, but a request for full opacity (255) is ignored.
		if(!isUnLocked && opacity == 255) return;
		
		// The channels use the 0..255 scale, not Color's usual 0..1, matching the opacity
		// argument.
		_playGO.GetComponent<exSprite>().color = new Color(255, 255, 255, opacity);
	}
	
	public void Destroy()
	{
		// The play button is destroyed on its own before the tile itself.
		Destroy(_playGO);
		Destroy(this.gameObject);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
