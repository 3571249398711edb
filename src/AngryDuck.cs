/*
 * Runs one pop-up enemy that stays hidden until its bundle texture has loaded, then plays its
 * sound, slides up, starts its "start" animation and shows its renderer. Start first lowers it by
 * height so the slide returns it to where it was placed. OnWeaponStart spawns the weapon prefab
 * under the camera while the enemy is on screen and reports the attack. StartHideManual slides it
 * back down and destroys it unless its weapon has already started. OnDestroy takes it out of
 * AngryDuplicator's list, so that list stays in step with the live objects.
 */
using UnityEngine;

public class AngryDuck : MonoBehaviour
{
    public GameObject weapon;
    public bool needSlideUp = false;
    public bool isGrabber = false;
    public bool isWeaponLinkToObject = false;
    Transform camTr;
    public float life = 0.5f;
    public float score = 5;
    float height = 250;
    TextureFromBundle textureLoader = null;
    exSpriteAnimation exAnim = null;

    [HideInInspector]
    public bool isLoaded = false;

    public AudioClip actionAudio;

    /// <summary>
    /// Set once the show sequence in Update has run, so Update does nothing on later frames.
    /// </summary>
    bool isPLaying = false;
    float timePower = 10.0f;


    /// <summary>
    /// Counts the weapons this object has spawned. It offsets each new weapon and limits addAttack
    /// to the first one.
    /// </summary>
    int weaponCreateNum = 0;
    bool isWeaponStart = false;

    void Awake()
    {
        textureLoader = GetComponent<TextureFromBundle>();
        exAnim = GetComponent<exSpriteAnimation>();

        // Hides the sprite until the loader reports its texture, so the object never shows without
        // its texture.
        if (textureLoader != null && textureLoader.enabled)
        {
            renderer.enabled = false;
        }    
    }

    void Update()
    {
        if (isPLaying)
            return;

        // Update leaves here each frame until the texture is ready. After that, the code below
        // runs exactly once.
        isLoaded = textureLoader.textureLoaded;
        if ((textureLoader.enabled && !isLoaded))
        {
            return;
        }

        isPLaying = true;
        if (Config.soundsIsOn && audio != null)
        {
            audio.Play();
        }

        // camTr is assigned only here. OnWeaponStart reads it, so it needs this sequence to have
        // run first.
        camTr = Camera.main.transform;
        if (needSlideUp)
        {
            // Undoes the drop made in Start. With a local y of 0, Start moves it to -250, and this
            // tween brings it back to 0 in 0.15 s.
            iTween.MoveTo(gameObject,
                                  iTween.Hash("y", transform.localPosition.y + height,
                                                      "easetype", iTween.EaseType.easeInSine,
                                                      "time", 0.15f,
                                                      "islocal", true));
        }

        if (!exAnim.IsPlaying("start"))
        {
            exAnim.Play("start");
        }

        renderer.enabled = true;

    }

    // Use this for initialization
    void Start()
    {    	
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - height, transform.localPosition.z);
    }

    void OnWeaponStart()
    {
        isWeaponStart = true;
        // Spawns only while the object is within the camera's width on x and its top (y + height)
        // is above the camera's bottom edge (camera y - HEIGHT / 2).
        if (transform.position.x > camTr.position.x - GameFerma.cameraWight3d / 2)
        {
            if (transform.position.x < camTr.position.x + GameFerma.cameraWight3d / 2)
            {
                if (camTr.position.y - (Config.HEIGHT / 2) < transform.position.y + height)
                {
                    if (weapon != null)
                    {
                        GameObject ammunition = Instantiate(weapon) as GameObject;

                        if (isWeaponLinkToObject)
                        {
                            // The new object has no parent yet, so its local position equals the
                            // world position. Assigning the parent next turns it into camera-local
                            // coordinates of the same spot.
                            ammunition.transform.localPosition = gameObject.transform.position;
                        }
                        ammunition.transform.parent = Camera.main.transform;
                        if (isWeaponLinkToObject)
                        {
                            // Each later weapon shifts 80 further left and gets a random y offset
                            // of ±50. The first gets no jitter. For example, the third weapon
                            // (weaponCreateNum 2) sits 160 left of the object. z is fixed at 119
                            // in camera space.
                            ammunition.transform.localPosition = new Vector3(ammunition.transform.localPosition.x - 80 * weaponCreateNum,
                                                                        ammunition.transform.localPosition.y + Random.Range(-50f, 50f) * ((weaponCreateNum > 0) ? 1 : 0),
                                                                        119);
                        }
                        else
                        {
                            ammunition.transform.localPosition = new Vector3(0, 0, 119);
                        }
                    }

                    // On this level, every weapon triggers the level script's kick handler.
                    // Elsewhere, addAttack runs only for this object's first weapon.
                    if (Application.loadedLevelName == "winter_bonus-level-15")
                    {
                        GameObject.Find("winter-bonus-level-15").GetComponent<winterBL15_main>().OnAngryKick();
                        weaponCreateNum++;
                    }
                    else
                    {
                        if (weaponCreateNum == 0)
                        {
                            GameCompleteController.addAttack(gameObject.GetComponent<PrefabPath>().prefab);
                        }
                        weaponCreateNum++;
                    }
                }
            }
        }
    }

    void OnDestroy()
    {
        AngryDuplicator._angryDucksInGame.Remove(gameObject);
    }

    public void ManualDestroy()
    {
        Destroy(gameObject);
    }

    void OnStartHideManual()
    {
        OnStartHide();
        // The destroy delay of 0.15 s outlasts the 0.1 s slide-down, so the slide finishes first.
        Invoke("ManualDestroy", 0.15f);
    }

    /// <summary>
    /// Does nothing once the weapon has started. Otherwise it freezes the animation and begins
    /// hiding 0.5 s later.
    /// </summary>
    public void StartHideManual()
    {
        if (isWeaponStart)
            return;
        exAnim.Pause();
        Invoke("OnStartHideManual", 0.5f);
    }

    void OnStartHide()
    {
        // Slides down by height scaled by local y scale. At scale 2, that is 500 units.
        iTween.MoveTo(gameObject,
                           iTween.Hash("y", transform.localPosition.y - 
                                                    height * transform.localScale.y,
                                               "easetype", iTween.EaseType.easeInSine,
                                               "time", 0.1f,
                                               "islocal", true));

    }
    /// <summary>
    /// Draws a half-transparent yellow box around the sprite's rectangle in the editor.
    /// </summary>
    private void OnDrawGizmos()
    {
        Rect spriteRect = GeomertyController.CalculateSpriteRect(gameObject.GetComponent<exSprite>());

        Gizmos.color = new Color(Color.yellow.r, Color.yellow.g, Color.yellow.b, 0.5f);
        Gizmos.DrawWireCube(new Vector3(spriteRect.center.x, spriteRect.center.y, 0), new Vector3(spriteRect.width, spriteRect.height, 10));
    }

    void OnSound()
    {
        if (!Config.soundsIsOn)
            return;
        if (actionAudio == null)
            return;
        // Adds an AudioSource on first use, so action sounds work on objects built without one.
        if (audio == null)
            gameObject.AddComponent<AudioSource>();

        audio.playOnAwake = false;
        audio.loop = false;
        audio.clip = actionAudio;
        audio.Play();
    }
}
