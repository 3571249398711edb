/*
 * Turns player input into movement of the sight container, then makes the camera, background
 * layers, minimap and gun follow. On touch devices each touch is sorted by screen zone into pause,
 * weapon switch, fire, bonus tap or a drag that shows a joystick and moves the sight. On desktop
 * MouseUpdateHandler does the same with the mouse and the space key. Every movement passes through
 * scrolling, which clamps the sight to the world and the camera to its own narrower range. Nothing
 * runs until init has been called, and panel buttons change the sensitivity level that Config
 * stores.
 */
using UnityEngine;

public class TouchScreenController : MonoBehaviour
{
    public GameObject bangPrefab;
    private GameObject rearContainer;
    public Joystick joystick;
    private GunController gunControllerScript;
    /// <summary>
    /// Fire button size in reference pixels; every zone test multiplies these by GameFerma.SIZE_K.
    /// </summary>
    private float fireBtnSizeW = 250f;
    private float fireBtnSizeH = 200f;
    private float switchWeaponAreaWidth = 100f;
    private bool isMouseMoving = false;
    /// <summary>
    /// Reference point for mouse drags: set on press and moved to the current pointer each dragged
    /// frame, so the next frame measures only its own delta.
    /// </summary>
    private Vector2 scrollOffset = new Vector2(0, 0);
    private Vector3 camOffset;
    private Touch scrollTouch;
    private bool sightCanMove;
    private bool isDesktop;
    private float cameraMaxPos;
    private float cameraMinPos;
    private float cameraTopPos;
    private float cameraBottomPos;
    private Transform camTr;
    private Touch moveTouch;
    private GameObject btn_GyrOn;
    private Gyroscope _gyro;

    private bool isGyroAvaliable;

    private Paralax paralaxController;

    private bool isGyroActive;
    private bool isInitiated = false;

    /// <summary>
    /// Set by scrolling when the sight reaches the camera's limit on that axis; input on that axis
    /// is then scaled down to 35%.
    /// </summary>
    private bool rearIsMoveByHor;
    private bool rearIsMoveByVert;

    public TopPanelAdditionalControls leftPanelButton;
    public TopPanelAdditionalControls rightPanelButton;
    public TopPanelAdditionalControls excahgeButton;

    public float additionalJoistickSensetivityAndroid = 1;

    /// <summary>
    /// Per-axis multipliers for the joystick delta. ChangeJoySensitivity scales them by the chosen
    /// level and the additional factor.
    /// </summary>
    private Vector2 joyDefaultSensitivity = new Vector2(6, 4);
    /// <summary>
    /// Current multipliers applied to drag deltas; level 0 makes them (0,0), so dragging then moves
    /// nothing.
    /// </summary>
    private Vector2 joySensitivity = new Vector2(6, 4);

    

    private Vector2 gyroScale = Vector2.zero;
    /// <summary>
    /// Base gyro scale, multiplied by the stored level in activateGyro.
    /// </summary>
    private Vector2 gyroDefaultScale = new Vector2(50, 20);

    private Vector2 joyDist = new Vector2(0, 0);
    /// <summary>
    /// Last gyro movement; the desktop drag path adds it to each drag step.
    /// </summary>
    [HideInInspector] public Vector2 gyroDist = new Vector2(0, 0);


    /// <summary>
    /// Margin in world units that keeps the sight container away from the world edges.
    /// </summary>
    private float rearSize = 100;
    private bool useJoyExepsGyro = false;


    public TouchScreenController()
    {
    }

    /// <summary>
    /// Static, so one switch covers every instance; while it is false Update returns at once.
    /// </summary>
    private static bool isEnabled = true;
    // Use this for initialization
    void Awake()
    {
        camTr = Camera.main.transform;
    }

    void Start()
    {
    }

    /// <summary>
    /// The order matters: initGun provides rearContainer, GetComponent provides paralaxController,
    /// and the camera limits are computed before the first scrolling call, which uses all three.
    /// isInitiated is set last so Update waits until everything is ready.
    /// </summary>
    public void init()
    {
        isGyroAvaliable = false;
        Destroy(leftPanelButton.gameObject);
        leftPanelButton = null;

        // The exchange button takes over the left button's role, and with useJoyExepsGyro set,
        // presses on it change joystick sensitivity rather than the gyro.
        leftPanelButton = excahgeButton;
        useJoyExepsGyro = true;
        if (!useJoyExepsGyro)
        {
            isGyroAvaliable = Config._DEBUG ? true : SystemInfo.supportsGyroscope;
            if (isGyroAvaliable)
            {
                _gyro = Input.gyro;
                int scaleGyro = Config.GetGameControlsSensitivity(Config.CONTROLS_GYRO);
                activateGyro(scaleGyro);

                if (leftPanelButton != null) leftPanelButton.ProcessClick(scaleGyro);
            }
        }
        else
        {
            leftPanelButton.ProcessClick(Config.GetGameControlsSensitivity(Config.CONTROLS_JOYSTICK));
        }
        

        int _sens_ = Config.GetGameControlsSensitivity(Config.CONTROLS_JOYSTICK);
        ChangeJoySensitivity(_sens_);
        

        paralaxController = GetComponent<Paralax>();

        initGun();

        // The camera centre may move only so far that its view stays inside the world: with world
        // width 2000 and camera width 800 the range is -600..600.
        cameraMaxPos = GameFerma.WORLD_WIDTH_3D / 2 - GameFerma.cameraWight3d/2;
        cameraMinPos = GameFerma.WORLD_WIDTH_3D / -2 + GameFerma.cameraWight3d/2;

        cameraBottomPos = GameFerma.BOTTOM_OF_WORLD + Config.HEIGHT / 2;
        cameraTopPos = GameFerma.TOP_OF_WORLD - Config.HEIGHT / 2;

        Input.multiTouchEnabled = true;
        isDesktop = SystemInfo.deviceType == DeviceType.Desktop ? true : false;

        // Starts the drag reference at the container's position; the Vector3 is narrowed to x and
        // y.
        scrollOffset = rearContainer.transform.position;

        // A zero move still clamps the container and places camera, layers, minimap and gun for
        // the start.
        scrolling(Vector2.zero);

        isInitiated = true;
    }

    void initGun()
    {
        gunControllerScript = GetComponent<GunController>();
        rearContainer = gunControllerScript.rearConteiner;
    }

    void activateGyro(int _gyroScale)
    {
        // Level 0 turns the gyro off; level 2 gives a scale of (100,40). The level is saved either
        // way.
        isGyroActive = _gyroScale > 0 ? true : false;
        Input.gyro.enabled = isGyroActive;
        gyroScale = gyroDefaultScale * _gyroScale;

        Config.SetGameControlsSensitivity(Config.CONTROLS_GYRO, _gyroScale);
    }

    void ChangeJoySensitivity(int _joyScale)
    {
        // Example: level 3 with additional 1 gives (6,4) * 1.5 * 2 = (18,12).
        joySensitivity = joyDefaultSensitivity * (0.5f * _joyScale) * 2 * additionalJoistickSensetivityAndroid;
        Config.SetGameControlsSensitivity(Config.CONTROLS_JOYSTICK, _joyScale);
    }

    private bool isPausePressed(Vector2 pos)
    {
        // Screen y grows upward, so this is a strip 50 scaled pixels tall at the top, just left of
        // centre: on a 1280-wide screen with SIZE_K 1, x lies between 515 and 640.
        return pos.x < Screen.width / 2 && pos.x > Screen.width / 2 - fireBtnSizeW / 2 * GameFerma.SIZE_K && pos.y > Screen.height - 50 * GameFerma.SIZE_K;
    }

    private bool isHelpButtonPressed(Vector2 pos)
    {
        // Mirror of the pause zone right of centre, x 640..765 on the same screen.
        return pos.x > Screen.width / 2 && pos.x < Screen.width / 2 + fireBtnSizeW / 2 * GameFerma.SIZE_K && pos.y > Screen.height - 50 * GameFerma.SIZE_K;
    }

    private bool isLeftButtonPressed(Vector2 pos)
    {
        
        float fullWidth = 600;
        // A strip 125 scaled pixels tall at the top, ending 300 scaled pixels left of centre: x
        // 215..340 on a 1280-wide screen with SIZE_K 1.
        if (pos.y > Screen.height - fireBtnSizeW/2 * GameFerma.SIZE_K && pos.x < Screen.width / 2 - fullWidth / 2 * GameFerma.SIZE_K
            && pos.x > Screen.width / 2 - fullWidth / 2 * GameFerma.SIZE_K - fireBtnSizeW / 2 * GameFerma.SIZE_K)
        {
            return true;
        }
        return false;
    }

    private bool isRightButtonPressed(Vector2 pos)
    {
        float fullWidth = 600;
        // Mirror of the left button: x 940..1065 on the same screen.
        if (pos.y > Screen.height - fireBtnSizeW / 2 * GameFerma.SIZE_K && pos.x > Screen.width / 2 + fullWidth / 2 * GameFerma.SIZE_K
            && pos.x < Screen.width / 2 + fullWidth / 2 * GameFerma.SIZE_K + fireBtnSizeW / 2 * GameFerma.SIZE_K)
        {
            return true;
        }
        return false;
    }

    void Update()
    {
        // Input is not read while disabled, before init, or during a pause.
        if (!isEnabled)
            return;

        if (!isInitiated) { return; }
        if (GameFerma.isPaused) { return; }

        if (!isDesktop)
        {
            // Only the first touch is tested for the panel buttons; the right button is handled
            // only when the gyro is available, the left one always.
            if (isGyroAvaliable && Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (isRightButtonPressed(Input.GetTouch(0).position))
                    {
                        if (rightPanelButton != null)
                            ChangeJoySensitivity(rightPanelButton.ProcessClick(-1));
                    }
                }
            }
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (isLeftButtonPressed(Input.GetTouch(0).position))
                    {
                        if (leftPanelButton != null)
                        {
                            if (useJoyExepsGyro)
                                ChangeJoySensitivity(leftPanelButton.ProcessClick(-1));
                            else
                                activateGyro(leftPanelButton.ProcessClick(-1));
                        }
                    }
                }
            }

            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    // Shared by all touches, so the latest Began wins the later bonus-tap distance
                    // test.
                    pressMousePosition = touch.position;
                    if (isHelpButtonPressed(Input.mousePosition))
                    {
                    }
                    if (isPausePressed(touch.position))
                    {
                        // This return leaves Update entirely, skipping the other touches and the
                        // gyro for this frame.
                        if (Tutorial.isShowing) { return; }
                        GameFerma.instance.pause(true, true);
                    }

                }
                // Weapon switching fires on the touch's Began phase, even if the finger later
                // drags.
                if (IsWeaponSwitchZone(touch.position) && touch.phase == TouchPhase.Began)
                {
                    gunControllerScript.roller.TryActivateWeapon(touch.position);
                }

                bool isFireButtonTouch = false;
                // The fire button is the bottom-right rectangle. Touches inside it never move the
                // sight. The finger that pressed it stops the fire wherever it lifts.
                if (touch.position.x > Screen.width - fireBtnSizeW * GameFerma.SIZE_K)
                {
                    if (touch.position.y < fireBtnSizeH * GameFerma.SIZE_K)
                    {
                        if (touch.phase == TouchPhase.Began)
                        {
                            gunControllerScript.StartFire();
                            fireFingerId = touch.fingerId;
                        }
                        isFireButtonTouch = true;
                    }
                }
                if (touch.fingerId == fireFingerId && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
                {
                    gunControllerScript.StopFire();
                    fireFingerId = -1;
                }

                // A Moved touch with zero delta is skipped.
                if (!isFireButtonTouch && (touch.phase != TouchPhase.Moved || Mathf.Abs(touch.deltaPosition.y) > 0 || Mathf.Abs(touch.deltaPosition.x) > 0))
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        touchWasMoved = false;
                        scrollOffset = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

                        // The joystick is shown, moved and hidden only left of the weapon-switch
                        // strip at the right edge.
                        if (touch.position.x < Screen.width - switchWeaponAreaWidth * GameFerma.SIZE_K)
                        {
                            joystick.Show(Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, joystick.transform.position.z)), touch.position);
                        }

                    }
                    if (touch.phase == TouchPhase.Moved)
                    {
                        // The first Moved with a nonzero delta only sets touchWasMoved, so that
                        // delta is dropped and scrolling starts with the next one.
                        if (touchWasMoved)
                        {
                            // Example: delta x 5 at sensitivity 18 gives 90, or 31.5 while
                            // rearIsMoveByHor is set, before the crop.
                            float distY = CropJoyDistY(touch.deltaPosition.y * joySensitivity.y*(rearIsMoveByVert?0.35f:1f));
                            float distX = CropJoyDistX(touch.deltaPosition.x * joySensitivity.x * (rearIsMoveByHor ? 0.35f : 1f));

                            joyDist = new Vector2(distX, distY);

                            scrolling(joyDist);
                            if (touch.position.x < Screen.width - switchWeaponAreaWidth * GameFerma.SIZE_K)
                            {
                                joystick.UpdateCenter(touch.position);
                            }
                        }
                        if (Mathf.Abs(touch.deltaPosition.x) + Mathf.Abs(touch.deltaPosition.y) > 0)
                        {
                            touchWasMoved = true;
                        }
                    }

                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        if (touch.position.x < Screen.width - switchWeaponAreaWidth * GameFerma.SIZE_K)
                        {
                            joystick.Hide();
                        }
                    }
                }

                if (IsBonusZone(touch.position))
                {
                    // Only a tap that moved less than 10 scaled pixels from where it began, ended
                    // in the bottom half of the fire button height, activates a bonus.
                    if (Mathf.Abs(touch.position.x - pressMousePosition.x) < 10 * GameFerma.SIZE_K)
                        if (Mathf.Abs(touch.position.y - pressMousePosition.y) < 10 * GameFerma.SIZE_K)
                            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                            {
                                BonusDuplicator.tryActivateSelectedBonusInRoller(touch.position);
                            }
                }
            }

            // Axes are swapped and negated from the unbiased rotation rate, and rates up to 0.01
            // on both axes are ignored. Example: rate y 0.1 at gyro level 2 gives an x move of
            // -10.
            if (isGyroActive)
            {
                Vector2 gyroTow = new Vector2(_gyro.rotationRateUnbiased.y, -_gyro.rotationRateUnbiased.x);

                if (!GameFerma.isPaused && !GameFerma.isShuttingDown)
                {
                    if (Mathf.Abs(gyroTow.x) > 0.01f || Mathf.Abs(gyroTow.y) > 0.01f)
                    {
                        gyroDist = new Vector2(-gyroTow.x * gyroScale.x, -gyroTow.y * gyroScale.y);
                        scrolling(gyroDist);
                    }

                }
            }
        }
        else
        {
            if (isDesktop)
            {
                MouseUpdateHandler();
            }
        }
    }

    private bool isPilesosBtnPressed(Vector2 xy)
    {
        // The rectangle directly left of the fire button, half its width and the same height: x
        // 905..1030 with y below 200 on a 1280-wide screen with SIZE_K 1.
        if (xy.x > Screen.width - fireBtnSizeW * 1.5f * GameFerma.SIZE_K && xy.x < Screen.width - fireBtnSizeW * GameFerma.SIZE_K && xy.y < fireBtnSizeH * GameFerma.SIZE_K)
        {
            return true;
        };
        return false;
    }

    private float stepX;
    private Vector2 inputPosition;

    private bool IsWeaponSwitchZone(Vector3 val)
    {
        // The && binds first: the right strip above the fire area, or the button left of fire.
        return val.x > Screen.width - fireBtnSizeW / 2 * GameFerma.SIZE_K && val.y > fireBtnSizeH * GameFerma.SIZE_K || isPilesosBtnPressed(val);
    }

    private bool IsBonusZone(Vector3 val)
    {
        // The bottom strip, half the fire button height: below 100 pixels at SIZE_K 1.
        return val.y < fireBtnSizeH / 2 * GameFerma.SIZE_K;
    }

    private bool touchWasMoved;
    /// <summary>
    /// -1 means no finger is holding fire.
    /// </summary>
    private int fireFingerId = -1;
    private bool isMouseWasMovedAfterDown;
    private Vector2 pressMousePosition;

    /// <summary>
    /// Desktop counterpart of the touch loop: a left press picks panel button, help, pause or drag
    /// start; the release decides whether it was a click; holding drags; space holds fire.
    /// </summary>
    void MouseUpdateHandler()
    {
        inputPosition = Input.mousePosition;
        if (Input.GetMouseButtonDown(0))
        {
            isMouseWasMovedAfterDown = false;
            pressMousePosition = Input.mousePosition;

            if (isRightButtonPressed(pressMousePosition))
                if (rightPanelButton != null)
                    ChangeJoySensitivity(rightPanelButton.ProcessClick(-1));

            if (isLeftButtonPressed(pressMousePosition))
                if (leftPanelButton != null)
                    if (useJoyExepsGyro)
                        ChangeJoySensitivity(leftPanelButton.ProcessClick(-1));
                    else
                        activateGyro(leftPanelButton.ProcessClick(-1));

            isPilesosBtnPressed(inputPosition);

            if (isHelpButtonPressed(Input.mousePosition))
            {
                PopupsInGame pg = gameObject.GetComponent<PopupsInGame>();
                if (pg != null)
                {
                }
            }
            else if (isPausePressed(Input.mousePosition))
            {
                // Returning here also skips the space-key handling for this frame.
                if (Tutorial.isShowing) { return;}
                GameFerma.instance.pause(true, true);
            }
            else
            {
                scrollOffset = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                isMouseMoving = true;
                if (Input.mousePosition.x < Screen.width - switchWeaponAreaWidth * GameFerma.SIZE_K)
                {
                    joystick.Show(Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, joystick.transform.position.z)), Input.mousePosition);
                }
            }
        }

        if (Input.GetMouseButtonUp(0))
        {

            // A release more than 10 scaled pixels from the press counts as a drag, and only
            // non-drags may switch weapons or activate a bonus.
            if (Mathf.Abs(pressMousePosition.x - Input.mousePosition.x) > 10 * GameFerma.SIZE_K
                || Mathf.Abs(pressMousePosition.y - Input.mousePosition.y) > 10 * GameFerma.SIZE_K)
            {
                isMouseWasMovedAfterDown = true;
            }

            if (!isMouseWasMovedAfterDown && IsWeaponSwitchZone(Input.mousePosition))
            {
                gunControllerScript.roller.TryActivateWeapon(inputPosition);
            }

            if (!isMouseWasMovedAfterDown && IsBonusZone(Input.mousePosition))
            {
                BonusDuplicator.tryActivateSelectedBonusInRoller(inputPosition);
            }

            isMouseMoving = false;
        }

        if (isMouseMoving)
        {
            // distY is the horizontal step and distX the vertical one, so joyDist ends up in x, y
            // order; each is the pointer delta times sensitivity, cut to 35% when the sight is at
            // the camera limit.
            float distY = (inputPosition.x - scrollOffset.x) * joySensitivity.x * (rearIsMoveByHor ? 0.35f : 1f);
            float distX = (inputPosition.y - scrollOffset.y) * joySensitivity.y * (rearIsMoveByVert ? 0.35f : 1f);

            joyDist = new Vector2(distY, distX);

            // Moving the reference to the current pointer makes each frame apply only that frame's
            // movement.
            scrollOffset = inputPosition;

            scrolling(gyroDist + joyDist);
            joystick.UpdateCenter(Input.mousePosition);
        }

        if (Input.GetKeyDown("space"))
        {
            gunControllerScript.StartFire();
        }
        if (Input.GetKeyUp("space"))
        {
            gunControllerScript.StopFire();
        }
    }


    /// <summary>
    /// Trims a horizontal step so the container stays within rearSize of the world edges, since
    /// cameraMaxPos plus half the camera width is half the world width. Example: world 2000,
    /// rearSize 100, container at 850, step 90 becomes 50.
    /// </summary>
    private float CropJoyDistX(float joyDisX)
    {
        if (joyDisX + rearContainer.transform.position.x > cameraMaxPos + GameFerma.cameraWight3d/2 - rearSize)
        {
            joyDisX = cameraMaxPos + GameFerma.cameraWight3d / 2 - rearSize - rearContainer.transform.position.x;
        }
        else if (joyDisX + rearContainer.transform.position.x < cameraMinPos - GameFerma.cameraWight3d/2 + rearSize)
        {
            joyDisX = cameraMinPos - GameFerma.cameraWight3d / 2 + rearSize - rearContainer.transform.position.x;
        }
        return joyDisX;
    }

    /// <summary>
    /// Same for y, but only the top keeps a rearSize margin; the bottom limit is BOTTOM_OF_WORLD
    /// itself.
    /// </summary>
    private float CropJoyDistY(float joyDisY)
    {
        if (joyDisY + rearContainer.transform.position.y > GameFerma.TOP_OF_WORLD - rearSize)
        {
            joyDisY = GameFerma.TOP_OF_WORLD - rearSize - rearContainer.transform.position.y;
        }
        else if (joyDisY + rearContainer.transform.position.y < GameFerma.BOTTOM_OF_WORLD)
        {
            joyDisY = GameFerma.BOTTOM_OF_WORLD - rearContainer.transform.position.y;
        }
        return joyDisY;
    }


    private float prevParalaxXK;
    private float prevParalaxYK;

    /// <summary>
    /// Applies one movement step: crop the step, clamp the container, move the camera after it
    /// within its own range, then update layers, minimap and gun.
    /// </summary>
    void scrolling(Vector2 distSumm)
    {
        Vector3 newPosition = new Vector3(CropJoyDistX(distSumm.x), CropJoyDistY(distSumm.y));

        Vector3 newRearPos = new Vector3(rearContainer.transform.position.x + newPosition.x, rearContainer.transform.position.y + newPosition.y, rearContainer.transform.position.z);

        // The container is clamped again after cropping; for y this raises the lower limit to
        // BOTTOM_OF_WORLD plus rearSize, below which the crop alone would let it go.
        newRearPos.x = (newRearPos.x < -GameFerma.WORLD_WIDTH_3D / 2 + rearSize / 2) ? -GameFerma.WORLD_WIDTH_3D/2+rearSize/2 : newRearPos.x;
        newRearPos.x = (newRearPos.x > GameFerma.WORLD_WIDTH_3D / 2 - rearSize / 2) ? GameFerma.WORLD_WIDTH_3D/2 - rearSize / 2 : newRearPos.x;
       
        newRearPos.y = (newRearPos.y > GameFerma.TOP_OF_WORLD-rearSize) ? GameFerma.TOP_OF_WORLD - rearSize: newRearPos.y;
        newRearPos.y = (newRearPos.y < GameFerma.BOTTOM_OF_WORLD+rearSize) ?  GameFerma.BOTTOM_OF_WORLD + rearSize : newRearPos.y;

        rearContainer.transform.position = newRearPos;

        Vector3 camPosPrevCropz = new Vector3(newRearPos.x, newRearPos.y, camTr.position.z);

        // Computed from the unclamped container position, so a flag turns true once the container
        // is at or past the camera's range on that axis.
        rearIsMoveByHor = !(camPosPrevCropz.x > cameraMinPos && camPosPrevCropz.x < cameraMaxPos);
        rearIsMoveByVert = !(camPosPrevCropz.y > cameraBottomPos && camPosPrevCropz.y < cameraTopPos);


        Vector3 camPos = camPosPrevCropz;

        camPos.x = camPos.x < cameraMinPos ? cameraMinPos : camPos.x;
        camPos.x = camPos.x > cameraMaxPos ? cameraMaxPos : camPos.x;
        camPos.y = camPos.y < cameraBottomPos ? cameraBottomPos : camPos.y;
        camPos.y = camPos.y > cameraTopPos ? cameraTopPos : camPos.y;



        camTr.position = camPos;
        // Camera position as a fraction of its range: with -600..600 and the camera at 0, xK is
        // 0.5.
        float xK = -(cameraMinPos - camPos.x) / (cameraMaxPos - cameraMinPos);
        float yK = -(cameraBottomPos - camPos.y) / (cameraTopPos - cameraBottomPos);

        // The stored fractions start at 0, and layers and minimap update only when a fraction
        // changes; only a horizontal change moves the minimap.
        if (prevParalaxXK != xK || prevParalaxYK != yK)
        {
            paralaxController.setPos(xK, yK);

            if(prevParalaxXK != xK) TopPanel.setMinimapPos(xK);
            
            prevParalaxXK = xK;
            prevParalaxYK = yK;
        }

        // The gun is realigned on every call, whether the fractions changed or not.
        gunControllerScript.alignGun();
    }
}
