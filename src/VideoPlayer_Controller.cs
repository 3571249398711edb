/*
 * Shows a video panel parented to the main camera. OnInit hides the resource menu, marks a popup
 * as open and pauses music; Show slides the panel up and then loads and plays fileName; Hide
 * slides it down and, on completion, resumes music, clears the popup flag, runs
 * actionOnHideComplete and destroys the panel. isInit and isCloseBegin make init and close happen
 * once each.
 */
using UnityEngine;
using System.IO;

public class VideoPlayer_Controller : MonoBehaviour
{
	public delegate void delegateOnHideComplete();
	public delegateOnHideComplete actionOnHideComplete;
	public buttons3	_buttonSkip;

	bool isInit = false;
	bool isCloseBegin = false;
	private string fileName = string.Empty;

	private ResourceMenu_Position resPos;

	void OnShowComplete()
	{
		_buttonSkip.doDownAction = OnCloseTap;

		VideoTexture vt = GetComponent<VideoTexture>();
		vt.IsPaused = true;
		vt.videoPaths = null;
		// The path list is replaced with a single entry so only the requested file is loaded.
		vt.videoPaths = new string[1];
		vt.videoPaths[0] = fileName;

		vt.load();
		vt.IsPaused = false;

	}

	void OnHideComplete()
	{
		bgMusicController.instance.PauseSound(false);

		PopUp_SuperClass.isPopUpDisplayedNow = false;

		if(actionOnHideComplete != null) actionOnHideComplete();

		GameObject.Destroy(this.gameObject);
	}

	void OnCloseTap(buttons3 self)
	{
		VideoTexture vt = GetComponent<VideoTexture>();
		vt.IsPaused = true;

		Hide();
	}

	void Show()
	{
		iTween.MoveTo(this.gameObject, iTween.Hash("islocal", true, "time", 0.5f, "y", 0.78f, "oncomplete", "OnShowComplete"));
	}

	void Hide()
	{
		// Skip taps and playback end can both call Hide; the flag keeps the close tween from
		// starting twice.
		if(isCloseBegin) return;
		
		if (resPos != null) {
			resPos.ShowAnimation(0.0f);
		}
		
		isCloseBegin = true;
		iTween.MoveTo(this.gameObject, iTween.Hash("islocal", true, "time", 0.5f, "y", -769, "oncomplete", "OnHideComplete"));
	}

	void OnInit()
	{
		if(isInit)
			return;
		
		isInit = true;
		
		resPos = FindObjectOfType(typeof(ResourceMenu_Position)) as ResourceMenu_Position;
		if (resPos != null) {
			resPos.HideAnimation(0.0f);
		}
		
		
		PopUp_SuperClass.isPopUpDisplayedNow = true;
		
		transform.parent = Camera.mainCamera.transform;
		transform.localPosition = new Vector3(0f, -769f, 2f);
		
		bgMusicController.instance.PauseSound(true);
	}

	void Start () 
	{
		OnInit();
	}

	
	public void PlayVideoByName(string url)
	{
		// Only the file name of url is kept; e.g. a url ending in clip.mp4 becomes
		// /StreamingAssets/clip.mp4.
		fileName = "/StreamingAssets/" + Path.GetFileName(url);

		// OnInit is guarded by isInit, so it does not repeat when Start runs later.
		OnInit();
		Show();
	}
	
	public void VideoTextureLoaded()
	{

	}
	
	public void VideoPlaybackEnded()
	{
		Hide();
	}
}
