/*
 * Runs a pop-up panel in two layouts: type 1 shows gyro/joystick radio buttons with sensitivity
 * level rows, and any other type shows a reset prompt with Yes and No. SetVisible animates the
 * panel in and out with iTween. The shown flag flips only in the tween callbacks, so Update
 * ignores clicks until the opening animation ends. Update hit-tests each mouse-up against
 * rectangles built from BoxCollider sizes. Choices go straight to Config, and Yes asks the
 * parent's Settings_cameraScript to reset settings.
 */
using UnityEngine;

public class Settings_messageBox : MonoBehaviour
{
	public GameObject radioGyroGO;
	public GameObject radioJostickGO;

	public GameObject[] radioGyroLevelGO;
	public GameObject[] radioJostickLevelGO;

	private bool isJostick;
	private bool isGyro;

	private int jostickLevel;
	private int gyroLevel;

	/// <summary>
	/// 1 selects the controls layout; set by SetMessageBoxType.
	/// </summary>
	private int mbType;
	private bool isMBShow;

	public Settings_messageBox()
	{
	}

	private void HideMessageBoxComplete()
	{
		isMBShow = false;
	}

	private void ShowMessageBoxComplete()
	{
		isMBShow = true;
	}

	public void SetMessageBoxType(int type)
	{
		mbType = type;

		bool show = false;

		// Only type 1 shows the controls; every other value shows the reset text and the Yes/No
		// buttons.
		if (type == 1)
			show = true;

		gameObject.gameObject.transform.FindChild("RadioButton_Gyro").gameObject.SetActive(show);
		gameObject.gameObject.transform.FindChild("RadioButton_G1").gameObject.SetActive(show);
		gameObject.gameObject.transform.FindChild("RadioButton_G2").gameObject.SetActive(show);
		gameObject.gameObject.transform.FindChild("RadioButton_G3").gameObject.SetActive(show);
		
		gameObject.gameObject.transform.FindChild("RadioButton_Jostick").gameObject.SetActive(show);
		gameObject.gameObject.transform.FindChild("RadioButton_J1").gameObject.SetActive(show);
		gameObject.gameObject.transform.FindChild("RadioButton_J2").gameObject.SetActive(show);
		gameObject.gameObject.transform.FindChild("RadioButton_J3").gameObject.SetActive(show);

		gameObject.gameObject.transform.FindChild("TextGyro").gameObject.SetActive(show);
		gameObject.gameObject.transform.FindChild("TextJoystick").gameObject.SetActive(show);
		gameObject.gameObject.transform.FindChild("TextReset").gameObject.SetActive(!show);

		gameObject.gameObject.transform.FindChild("BtnNo").gameObject.SetActive(!show);
		gameObject.gameObject.transform.FindChild("BtnYes").gameObject.SetActive(!show);
	}

	public void SetVisible(bool flag)
	{
		// isMBShow changes only when a tween completes, so during an animation this compares
		// against the state before it began.
		if (isMBShow == flag)
			return;

		if (flag)
		{
			// Re-applies the stored selections so the radio buttons match them each time the
			// controls panel opens; this also writes them back to Config.
			if (mbType == 1)
			{
				SetJoisickSelect(isJostick);
				SetSensetivityLevel(true,jostickLevel);
				SetSensetivityLevel(false,gyroLevel);
			}

			gameObject.transform.position = new Vector3(0,0,gameObject.transform.position.z);
			
			// Starting from zero scale lets easeOutBack grow the panel to full size with an
			// overshoot over 0.35 s.
			gameObject.transform.localScale = new Vector3(0,0,1);
			iTween.ScaleTo(gameObject, iTween.Hash("time",0.35,"islocal",true,"x",1.0,"y",1.0,"easetype","easeOutBack","oncomplete","ShowMessageBoxComplete"));
		}
		else
		{
			iTween.ScaleTo(gameObject,iTween.Hash("time",0.35,"islocal",true,"x",0.0,"y",0.0,"easetype","easeInBack"));
			// After the 0.35 s shrink, an instant move to y = 5000 parks the panel out of view,
			// and its completion clears the shown flag.
			iTween.MoveTo(gameObject,iTween.Hash("time",0.0,"islocal",true,"x",0.0,"y",5000.0,"delay",0.35,"oncomplete","HideMessageBoxComplete"));
		}
	}

	public bool GetVisible()
	{
		return isMBShow;
	}

	/// <summary>
	/// true selects joystick and false selects gyro; the two flags always end up opposite, and
	/// Config is updated at once.
	/// </summary>
	private void SetJoisickSelect(bool flag)
	{
		isGyro = !flag;
		isJostick = flag;

		if (isJostick)
			Config.SetGameControls(Config.CONTROLS_JOYSTICK);
		else
			Config.SetGameControls(Config.CONTROLS_GYRO);

		radioGyroGO.GetComponent<Settings_radiobuttons>().SetSelected(isGyro);
		radioJostickGO.GetComponent<Settings_radiobuttons>().SetSelected(isJostick);
	}

	/// <summary>
	/// The parameter shadows the field of the same name. Level n lights the first n buttons of a
	/// row: level 2 selects indices 0 and 1 (2 &gt;= 1, 2 &gt;= 2) but not index 2 (2 &gt;= 3
	/// fails). Both rows are redrawn on each call.
	/// </summary>
	private void SetSensetivityLevel(bool isJostick,int level)
	{
		if (isJostick)
		{
			jostickLevel = level;
			Config.SetGameControlsSensitivity(Config.CONTROLS_JOYSTICK,jostickLevel);

		}
		else
		{
			gyroLevel = level;
			Config.SetGameControlsSensitivity(Config.CONTROLS_GYRO,gyroLevel);
		}

		for ( int i = 0; i < radioGyroLevelGO.Length;i++)
		{
			radioGyroLevelGO[i].GetComponent<Settings_radiobuttons>().SetSelected(gyroLevel >= (i + 1));
			radioJostickLevelGO[i].GetComponent<Settings_radiobuttons>().SetSelected(jostickLevel >= (i + 1));
		}
	}

	private void Start()
	{
		isJostick = false;
		isGyro = false;

		// Any control mode other than gyro is treated as joystick.
		if(Config.GetGameControls() == Config.CONTROLS_GYRO)
		{
			isGyro = true;
		}
		else
		{
			isJostick = true;
		}

		jostickLevel = Config.GetGameControlsSensitivity(Config.CONTROLS_JOYSTICK);
		gyroLevel = Config.GetGameControlsSensitivity(Config.CONTROLS_GYRO);
	}

	private void Update()
	{
		if (!isMBShow)
			return;

		if (Input.GetMouseButtonUp(0))
		{
			Vector2 mousePos = Input.mousePosition;

			if (gameObject == null)
				return;

			// The panel's z is passed as the depth argument of the screen-to-world conversion.
			Vector3 inputWorldPos = Camera.main.ScreenToWorldPoint(new Vector3(mousePos.x,mousePos.y,gameObject.GetComponent<Transform>().position.z));
		
			// Rectangle centred on the transform position and sized by the BoxCollider size; every
			// hit test below is built the same way.
			Rect menuRect = new Rect(gameObject.GetComponent<Transform>().position.x - gameObject.GetComponent<BoxCollider>().size.x / 2,gameObject.GetComponent<Transform>().position.y - gameObject.GetComponent<BoxCollider>().size.y / 2, gameObject.GetComponent<BoxCollider>().size.x, gameObject.GetComponent<BoxCollider>().size.y);

			// A click outside starts hiding the panel but doesn't return, so the checks below
			// still run for that click.
			if(!menuRect.Contains(inputWorldPos))
				SetVisible(false);

			if (mbType == 1)
			{
				Rect JsRect = new Rect(radioJostickGO.GetComponent<Transform>().position.x - radioJostickGO.GetComponent<BoxCollider>().size.x / 2,radioJostickGO.GetComponent<Transform>().position.y - radioJostickGO.GetComponent<BoxCollider>().size.y / 2, radioJostickGO.GetComponent<BoxCollider>().size.x, radioJostickGO.GetComponent<BoxCollider>().size.y);
		
				if (JsRect.Contains(inputWorldPos))
					SetJoisickSelect(true);

				Rect GyroRect = new Rect(radioGyroGO.GetComponent<Transform>().position.x - radioGyroGO.GetComponent<BoxCollider>().size.x / 2,radioGyroGO.GetComponent<Transform>().position.y - radioGyroGO.GetComponent<BoxCollider>().size.y / 2, radioGyroGO.GetComponent<BoxCollider>().size.x, radioGyroGO.GetComponent<BoxCollider>().size.y);
		
				if (GyroRect.Contains(inputWorldPos))
					SetJoisickSelect(false);


				// break limits each click to one level change; clicked index i maps to level i +
				// 1.
				for (int i = 0; i < radioGyroLevelGO.Length; i++)
				{
					Rect JsLevelRect = new Rect(radioJostickLevelGO[i].GetComponent<Transform>().position.x - radioJostickLevelGO[i].GetComponent<BoxCollider>().size.x / 2,radioJostickLevelGO[i].GetComponent<Transform>().position.y - radioJostickLevelGO[i].GetComponent<BoxCollider>().size.y / 2, radioJostickLevelGO[i].GetComponent<BoxCollider>().size.x, radioJostickLevelGO[i].GetComponent<BoxCollider>().size.y);
					Rect GyroLevelRect = new Rect(radioGyroLevelGO[i].GetComponent<Transform>().position.x - radioGyroLevelGO[i].GetComponent<BoxCollider>().size.x / 2,radioGyroLevelGO[i].GetComponent<Transform>().position.y - radioGyroLevelGO[i].GetComponent<BoxCollider>().size.y / 2, radioGyroLevelGO[i].GetComponent<BoxCollider>().size.x, radioGyroLevelGO[i].GetComponent<BoxCollider>().size.y);

					if (JsLevelRect.Contains(inputWorldPos))
					{
						SetSensetivityLevel(true,i+1);
						break;
					}

					if (GyroLevelRect.Contains(inputWorldPos))
					{
						SetSensetivityLevel(false,i+1);
						break;
					}

				}

				// The controls layout never reaches the Yes/No checks.
				return;
			}

			// Yes or No button

			GameObject yesBtn = gameObject.gameObject.transform.FindChild("BtnYes").gameObject;
			GameObject noBtn = gameObject.gameObject.transform.FindChild("BtnNo").gameObject;

			Rect YesRect = new Rect(yesBtn.GetComponent<Transform>().position.x - yesBtn.GetComponent<BoxCollider>().size.x / 2,yesBtn.GetComponent<Transform>().position.y - yesBtn.GetComponent<BoxCollider>().size.y / 2, yesBtn.GetComponent<BoxCollider>().size.x, yesBtn.GetComponent<BoxCollider>().size.y);
			Rect NoRect = new Rect(noBtn.GetComponent<Transform>().position.x - noBtn.GetComponent<BoxCollider>().size.x / 2,noBtn.GetComponent<Transform>().position.y - noBtn.GetComponent<BoxCollider>().size.y / 2, noBtn.GetComponent<BoxCollider>().size.x, noBtn.GetComponent<BoxCollider>().size.y);
			
			// No is tested before Yes; both close the panel.
			if(NoRect.Contains(inputWorldPos))
			{
				SetVisible(false);
				return;
			}

			if (YesRect.Contains(inputWorldPos))
			{
				SetVisible(false);

				//launch the confirm event
				gameObject.gameObject.transform.parent.transform.GetComponent<Settings_cameraScript>().ResetGameSettings();
				return;
			}
		}
	}
}
