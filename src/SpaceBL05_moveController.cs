/*
 * Turns drags into movement of the main camera, cockpit and aim within the rectangle spanned by
 * goPointTL and goPointBR, rotating and shortening the weapon toward the aim and moving a position
 * indicator. Update feeds touch phases, or on desktop the mouse, into TouchBegan, TouchMoved and
 * TouchEnded; TouchBegan hit-tests the fire, pause and help controls before starting a drag that
 * spawns a joystick. CameraShift does all positioning, and OnFire forwards to the main component
 * found by scene name. SetGameOver stops all input handling.
 */
using System;
using UnityEngine;

public class spaceBL05_MoveController : MonoBehaviour
{
	/// <summary>
	/// Margin in world units kept between the aim sprite's top edge and goPointTL's y;
	/// BORDER_BOTTOM plays the same role above goPointBR's y.
	/// </summary>
	private const int 		BORDER_TOP = 70;

	public GameObject				goPointTL;
	public GameObject				goPointBR;
	public GameObject				goCabine;
	public GameObject				goWeapon;
	public GameObject				goAim;
	public GameObject				goButtonFire;
	public GameObject				fireContainerGO;
	
	public GameObject				_prefab_JosticGO;

	public GameObject				goPause;
	public GameObject				goHelp;
	public GameObject				goGyro;
	public GameObject				goJostic;

	public GameObject				_prefab_PauseMenu;
	public GameObject				_camPosIndicatorGO;
	
	/// <summary>
	/// Set by TouchBegan when a touch misses every control and cleared by TouchEnded; on desktop
	/// the mouse shifts the camera only while it is true.
	/// </summary>
	private bool					isTouchBegin = false;
	private Vector3					v3OldPos;
	/// <summary>
	/// Captured in Start before the first CameraShift, so weapon shortening is always computed from
	/// the original scale instead of accumulating.
	/// </summary>
	private Vector3					baseScaleWeapon;
	private GameObject				_josticGO = null;

	public int						BORDER_BOTTOM = 250;
	
	private GameObject				_mainGO = null;
	
	private bool					isDesktop = false;
	
	private	bool					isGyroAvaliable = false;
	private Gyroscope				_gyro;
	private float					gyroXK = 50.00f;
	private float					gyroYK = 20.00f;
	
	private bool					isHelp = false;
	private bool					isGameOver = false;
	
	private int						gyroSensetivity = 0;
	private int						josticSensetivity = 0;

	public void SetGameOver()
	{
		isGameOver = true;
	}

	
	private void ShowJostic(Vector3 pos)
	{
		if (_josticGO != null)
		{
			return;
		}
		if (_prefab_JosticGO == null)
		{
			return;
		}
		_josticGO = Instantiate(_prefab_JosticGO) as GameObject;
		_josticGO.SetActive(false);
		_josticGO.transform.position = pos;
	}
	
	private void HideJostic()
	{
		if (_josticGO == null)
		{
			return;
		}
		Destroy(_josticGO);
		_josticGO = null;
	}
	
	private void PositioIndicatorShift()
	{
		if (_camPosIndicatorGO == null)
		{
			return;
		}
		
		float camHeight = 2.0f * Camera.main.orthographicSize;
		float camWidth = camHeight * Camera.main.aspect;
		// indicatorMove is a 0..100 share of the camera's horizontal travel, assuming the play
		// area is centred on x 0. With goPointTL.x -1600, goPointBR.x 1600 and a 1000-wide view,
		// camera x -1100 gives 0, x 0 gives 50 and x 1100 gives 100.
		float indicatorMove = 100;
		if (Camera.main.transform.position.x < 0)
		{
			float ss = goPointTL.transform.position.x - (Camera.main.transform.position.x - camWidth/2);
			indicatorMove = ss*100 / (goPointTL.transform.position.x*2 + camWidth);
		}
		else
		{
			float ss = (goPointBR.transform.position.x - (Camera.main.transform.position.x + camWidth/2));
			indicatorMove = 100 - ss*100 / (goPointBR.transform.position.x*2 - camWidth);
		}
		
		float maxIndicatorShift = 350.0f;
		
		// The share maps to localPosition x from 100 down to -100 in the space level, and from
		// -171 up to 179 elsewhere.
		if (Application.loadedLevelName == "space_bonus-level-05")
		{
			maxIndicatorShift = 200.0f;
			_camPosIndicatorGO.transform.localPosition = new Vector3(100.0f - (indicatorMove*maxIndicatorShift/100), _camPosIndicatorGO.transform.localPosition.y, _camPosIndicatorGO.transform.localPosition.z);
		}
		else
		{
			
			_camPosIndicatorGO.transform.localPosition = new Vector3(-171.0f + (indicatorMove*maxIndicatorShift/100), _camPosIndicatorGO.transform.localPosition.y, _camPosIndicatorGO.transform.localPosition.z);
		}
	}

	private void CameraShift(float x, float y)
	{
		float kBonus = 1;
		
		x /= kBonus;
		y /= kBonus;
		
		float camHeight = 2.0f * Camera.main.orthographicSize;
		float camWidth = camHeight * Camera.main.aspect;
		float jAppp = 0,
		jAppy = 0;
		// The joystick's offset from the camera is taken before the move and reapplied at the end,
		// so it keeps its place on screen.
		if (_josticGO != null)
		{		
			jAppp = Camera.main.transform.position.x - _josticGO.transform.position.x;
			jAppy = Camera.main.transform.position.y - _josticGO.transform.position.y;
		}
		
		float newX = Camera.main.transform.position.x + x;
		float newY = Camera.main.transform.position.y + y;
		
		float newAimX = goAim.transform.position.x + x;
		float newAimY = goAim.transform.position.y + y;
			
		// The aim is first clamped inside the play area, inset by half its sprite size plus
		// BORDER_TOP above and BORDER_BOTTOM below.
		if (newAimX > goPointBR.transform.position.x - goAim.GetComponent<exSprite>().width/2)
		{
			newAimX = goPointBR.transform.position.x - goAim.GetComponent<exSprite>().width/2;					
		}
		else if (newAimX < goPointTL.transform.position.x + goAim.GetComponent<exSprite>().width/2)
		{
			newAimX = goPointTL.transform.position.x + goAim.GetComponent<exSprite>().width/2;
		}
			
		if (newAimY > goPointTL.transform.position.y - goAim.GetComponent<exSprite>().height/2 - BORDER_TOP)
		{
			newAimY = goPointTL.transform.position.y - goAim.GetComponent<exSprite>().height/2 - BORDER_TOP;					
		}
		else if (newAimY < goPointBR.transform.position.y + goAim.GetComponent<exSprite>().height/2 + BORDER_BOTTOM)
		{
			newAimY = goPointBR.transform.position.y + goAim.GetComponent<exSprite>().height/2 + BORDER_BOTTOM;
		}
	
		// While the aim is more than half a view from both side edges, the camera takes the move
		// and the aim snaps to its new centre; nearer an edge, the camera is pinned at that edge
		// and the aim travels alone. The vertical axis follows the same rule.
		if (newAimX > goPointBR.transform.position.x - camWidth/2)
		{
			newX = goPointBR.transform.position.x - camWidth/2;
		}
		else if (newAimX < goPointTL.transform.position.x + camWidth/2)
		{
			newX = goPointTL.transform.position.x + camWidth/2;
		}
		else
		{
			newAimX = newX;
		}

		if (newAimY > goPointTL.transform.position.y - camHeight/2)
		{
			newY = goPointTL.transform.position.y - camHeight/2;
		}
		else if (newAimY < goPointBR.transform.position.y + camHeight/2)
		{
			newY = goPointBR.transform.position.y + camHeight/2;
		}
		else
		{
			newAimY = newY;
		}
		
		// An aim off the camera centre covers only 35% of the way to its target per call: from x
		// 1000 toward 1100 it lands at 1035.
		if (newX != newAimX)
		{
			float needX = newAimX - goAim.transform.position.x;
			needX *= 0.35f;
			newAimX = goAim.transform.position.x + needX;
		}	
		
		if (newY != newAimY)
		{
			float needY = newAimY - goAim.transform.position.y;
			needY *= 0.35f;
			newAimY = goAim.transform.position.y + needY;
		}	
		
		Camera.main.transform.position = new Vector3(newX, newY, Camera.main.transform.position.z);
		goCabine.transform.position = new Vector3(newX, newY, goCabine.transform.position.z);
		goAim.transform.position = new Vector3(newAimX, newAimY, goAim.transform.position.z);
		// Atan2 of the vector from the aim to the point at the camera's x and the weapon's y gives
		// an angle in degrees; 90 is added and the result becomes rotation about z.
		Vector2 _v2Gun = new Vector2(newX - newAimX, goWeapon.transform.position.y - goAim.transform.position.y);
		float _fGunLength = Mathf.Sqrt(_v2Gun.x * _v2Gun.x + _v2Gun.y * _v2Gun.y);
		var _fAngle = Mathf.Atan2(_v2Gun.y, _v2Gun.x) * 180 / Mathf.PI + 90;
		goWeapon.transform.rotation = Quaternion.AngleAxis(_fAngle, Vector3.forward);
		
		// An aim below the camera centre shortens the weapon's y scale, by 0.5 for an aim 350
		// units below; otherwise the scale is left untouched.
		float appendScale = (newAimY - newY) / 700;
		if (appendScale < 0)
		{
			goWeapon.transform.localScale = new Vector3(baseScaleWeapon.x, baseScaleWeapon.y + appendScale, baseScaleWeapon.z);
		}
		
		if (_josticGO != null)
		{
			_josticGO.transform.position = new Vector3(Camera.main.transform.position.x - jAppp, Camera.main.transform.position.y - jAppy, _josticGO.transform.position.z);
		}
		
		PositioIndicatorShift();
	}

	/// <summary>
	/// Values above 3 wrap to 0, and the first val of the children ind-01..ind-03 are switched on:
	/// 2 shows ind-01 and ind-02 and hides ind-03. The joystick setter below follows the same
	/// scheme.
	/// </summary>
	private void SetGyroSensetivity(int val)
	{
		if (val > 3)
		{
			val = 0;
		}
		gyroSensetivity = val;

		GameObject[] sensIndActive = new GameObject[]{goGyro.transform.FindChild("ind-01").gameObject
													 ,goGyro.transform.FindChild("ind-02").gameObject
													 ,goGyro.transform.FindChild("ind-03").gameObject};
		for (int i = 1; i <= sensIndActive.Length; i++)
		{
			if (val >= i)
			{
				sensIndActive[i-1].SetActive(true);
			}
			else
			{
				sensIndActive[i-1].SetActive(false);
			}
		}
	}
	
	private void SetJosticSensetivity(int val)
	{
		Debug.Log(val);
		if (val > 3)
		{
			val = 0;
		}
		josticSensetivity = val;

		GameObject[] sensIndActive = new GameObject[]{goJostic.transform.FindChild("ind-01").gameObject
													 ,goJostic.transform.FindChild("ind-02").gameObject
													 ,goJostic.transform.FindChild("ind-03").gameObject};
		for (int i = 1; i <= sensIndActive.Length; i++)
		{
			if (val >= i)
			{
				sensIndActive[i-1].SetActive(true);
			}
			else
			{
				sensIndActive[i-1].SetActive(false);
			}
		}
	}

	private void SetGyro(bool flag)
	{	
	}
	
	void Start ()
	{
		// The container's x becomes half the view width minus half its scaled sprite width minus
		// 25; without an exSprite a fixed 250 is subtracted.
		if (fireContainerGO != null)
		{
			float camHeight = Camera.main.orthographicSize * 2;
			float camWidth = camHeight * Camera.main.aspect;
			Vector3 positionFc = Vector3.zero;
			
			exSprite sprite = fireContainerGO.GetComponent<exSprite>();
			if (sprite != null)
			{
				positionFc = new Vector3(camWidth/2 - ((float)sprite.width/2)*fireContainerGO.transform.localScale.x - 25.0f, fireContainerGO.transform.position.y, fireContainerGO.transform.position.z);
			}
			else
			{
				positionFc = new Vector3(camWidth/2 - 250.0f, fireContainerGO.transform.position.y, fireContainerGO.transform.position.z);
			}
			
			fireContainerGO.transform.position = positionFc;
		}
		
		baseScaleWeapon = goWeapon.transform.localScale;

		// Gyro input is taken only when the device has a gyroscope and Config selects gyro
		// controls.
		if (SystemInfo.supportsGyroscope == true && Config.GetGameControls() == Config.CONTROLS_GYRO)
		{
			_gyro = Input.gyro;
			isGyroAvaliable = true;
		}

		// In any scene other than these two, _mainGO stays null and OnFire does nothing.
		if (Application.loadedLevelName == "space_bonus-level-05")
		{
			_mainGO = GameObject.Find("space-bonus-level-5").gameObject;
		}
		else if (Application.loadedLevelName == "winter_bonus-level-15")
		{
			_mainGO = GameObject.Find("winter-bonus-level-15").gameObject;
		}
		
		isDesktop = SystemInfo.deviceType == DeviceType.Desktop;
		
		// The zero move clamps camera, aim and weapon into the play area before the first frame.
		CameraShift(0, 0);
		SetGyro(isGyroAvaliable);
	}

	private void TouchBegan(Vector2 inputPosition)
	{
		if (_prefab_PauseMenu.activeSelf)
		{
			return;
		}
		// Hit tests run in world space in the order fire, pause, help, and the first hit consumes
		// the touch without starting a drag. Fire uses its sprite size, pause and help their
		// BoxCollider size times local scale, each centred on the transform.
		Vector3 iPos = Camera.main.ScreenToWorldPoint(new Vector3(inputPosition.x, inputPosition.y, this.gameObject.GetComponent<Transform>().position.z));
			
		Rect buttonRect = new Rect(goButtonFire.transform.position.x - (float)goButtonFire.GetComponent<exSprite>().width/2,
								   goButtonFire.transform.position.y - (float)goButtonFire.GetComponent<exSprite>().height/2,
									goButtonFire.GetComponent<exSprite>().width,
									goButtonFire.GetComponent<exSprite>().height);
			
		if (buttonRect.Contains(new Vector2(iPos.x, iPos.y)))
		{
			OnFire();
			return;
		}
		
		Rect pauseRect = new Rect(goPause.transform.position.x - (float)(goPause.GetComponent<BoxCollider>().size.x * goPause.transform.localScale.x)/2,
								  goPause.transform.position.y - (float)(goPause.GetComponent<BoxCollider>().size.y * goPause.transform.localScale.y)/2,
									goPause.GetComponent<BoxCollider>().size.x * goPause.transform.localScale.x,
									goPause.GetComponent<BoxCollider>().size.y * goPause.transform.localScale.y);
		if (pauseRect.Contains(new Vector2(iPos.x, iPos.y)))
		{
			OnPause();
			return;
		}

		Rect helpRect = new Rect(goHelp.transform.position.x - (float)(goHelp.GetComponent<BoxCollider>().size.x * goHelp.transform.localScale.x)/2,
								  goHelp.transform.position.y - (float)(goHelp.GetComponent<BoxCollider>().size.y * goHelp.transform.localScale.y)/2,
									goHelp.GetComponent<BoxCollider>().size.x * goHelp.transform.localScale.x,
									goHelp.GetComponent<BoxCollider>().size.y * goHelp.transform.localScale.y);
		if (helpRect.Contains(new Vector2(iPos.x, iPos.y)))
		{
			OnHelp(true);
			return;
		}
		
		// A touch that misses every control starts a drag from this screen position and spawns the
		// joystick at the camera's z plus 1.
		v3OldPos = inputPosition;
		isTouchBegin = true;
		ShowJostic(new Vector3(iPos.x, iPos.y, Camera.main.transform.position.z + 1.0f));
	}
	
	private void TouchEnded(Vector2 inputPosition)
	{
		Vector3 iPos = Camera.main.ScreenToWorldPoint(new Vector3(inputPosition.x, inputPosition.y, this.gameObject.GetComponent<Transform>().position.z));
			
		Rect buttonRect = new Rect(goButtonFire.transform.position.x - (float)goButtonFire.GetComponent<exSprite>().width/2,
									goButtonFire.transform.position.y - (float)goButtonFire.GetComponent<exSprite>().height/2,
									goButtonFire.GetComponent<exSprite>().width,
									goButtonFire.GetComponent<exSprite>().height);
			
		// A release over the fire button leaves the drag and joystick in place; releases elsewhere
		// end both.
		if (buttonRect.Contains(new Vector2(iPos.x, iPos.y)))
		{
			return;
		}
		
		HideJostic();
		isTouchBegin = false;
	}

	private void TouchMoved(Vector2 deltaPosition)
	{	
		// Screen deltas are scaled by 19.2 horizontally and 14.4 vertically: a (10, 5) pixel move
		// shifts the camera by (192, 72) before clamping, while the joystick gets the raw delta.
		float sKMax = 3.84f;
		float sKMin = 2.88f;

		sKMax *= 5.0f;
		sKMin *= 5.0f;
			
		Vector2 v2Val = new Vector2(deltaPosition.x * sKMax, deltaPosition.y*sKMin);
		if (_josticGO != null)
		{
			_josticGO.GetComponent<spaceBL05_Jostic>().SetOffset(new Vector2(deltaPosition.x , deltaPosition.y));
		}
		
		CameraShift(v2Val.x, v2Val.y);
	}
	
	private void OnPause()
	{
		_prefab_PauseMenu.SetActive(true);
		_prefab_PauseMenu.GetComponent<bonusLevel_pauseMenu>().SetPause();
	}

	public void OnHelp(bool flag)
	{
	}

	/// <summary>
	/// Forwards to GunFire on the scene's main component; other scenes or a missing component do
	/// nothing.
	/// </summary>
	private void OnFire()
	{
		if (_mainGO == null)
		{
			return;
		}
		if (Application.loadedLevelName == "space_bonus-level-05")
		{
			spaceBL05_Main main = null;
			main = _mainGO.GetComponent<spaceBL05_Main>();
			if (main != null)
			{
				main.GunFire();
			}
		}
		else if (Application.loadedLevelName == "winter_bonus-level-15")
		{
			winterBL15_main main = null;
			main = _mainGO.GetComponent<winterBL15_main>();
			if (main != null)
			{
				main.GunFire();
			}
		}
	}

	void Update ()
	{
		if (isGameOver)
		{
			return;
		}
		if (isHelp)
		{
			return;
		}
		
		// Each touch is handled on its own, so several moving fingers each shift the camera in the
		// same frame.
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Moved)
			{
				TouchMoved(touch.deltaPosition);
			}
			
			if (touch.phase == TouchPhase.Began)
			{
				TouchBegan(touch.position);
			}
			
			if (touch.phase == TouchPhase.Ended)
			{
				TouchEnded(touch.position);
			}
		}
		
		if (isDesktop)
		{
			// The mouse emulates one touch: motion is applied before the button checks, so the
			// press frame does not move the camera and the next frame measures from the press
			// position.
			Vector2 v2 = Input.mousePosition;
			Vector3 toUnityUnitIPos = Camera.main.ScreenToWorldPoint(new Vector3(v2.x, v2.y, this.gameObject.GetComponent<Transform>().position.z));
			if (isTouchBegin == true)
			{
				Vector2 v2Val = new Vector2(v2.x - v3OldPos.x, v2.y - v3OldPos.y);	
				TouchMoved(v2Val);
				
				v3OldPos = v2;
			}
			
			if (Input.GetMouseButtonUp(0))
			{
				TouchEnded(v2);
			}
			
			if (Input.GetMouseButtonDown(0))
			{
				TouchBegan(v2);
			}
			
			if (Input.GetKeyDown("space"))
			{
				OnFire();
			}
		}
	}
}
