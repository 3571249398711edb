/*
 * Runs a falling bonus box that opens when shot. Start finds the child parts by name, chooses wood
 * or metal animations, spawns the bonus shrunk inside the box and registers the box with TopPanel.
 * Update lowers the box until local y reaches the floor target, removes the parachute on landing
 * and swaps in a grass or ground sprite. tap shakes the box, or first removes its parachute. bang
 * opens the box once: it frees the bonus so it bounces to the floor, then fades the box and calls
 * removeBox.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParachudeBonus : MonoBehaviour
{
    public float life = 0;
    public float timeToFullOpacity = 0.3f;

    /// <summary>
    /// Fall speed in units per second, downward. Without a parachute it is multiplied by 10.
    /// </summary>
    private float stepY = -100;
    private bool  isParachudeExist = true;

    public AudioClip[] woodenSounds;
    public AudioClip[] metallSounds;

    [HideInInspector]
    public BonusProperties bonusContent;

    [HideInInspector]
    public PointForBonuses endPoint;

    [HideInInspector]
    public string boxType;
    /// <summary>
    /// Floor height in local coordinates. It stays 0 whether or not Start assigns it.
    /// </summary>
    private float _targetFlourYPosition;

    private bool isOnFlour = false;
    private bool isOpened = false;

    public static string WOOD = "wood";
    public static string METAL = "metal";
    public static string PAPER = "paper";

    private GameObject parachudePart;
    private GameObject frontPart;
    private GameObject backPart;

    private exSpriteAnimation frontPartAnim;
    private exSpriteAnimation backPartAnim;

    private string tapFrontAnim;
    private string tapBackAnim;
    private string bangFrontAnim;
    private string bangBackAnim;

    private GameObject bonusInstance;
    private Bonus bonusScript;

    private bool isStoped = false;

    private bool isGrassOutlineSet = false;

    private bool isAlphaEnded = false;

    private float openStateStartTime;
    // Use this for initialization
    void Start()
    {
        initParts();

        if (endPoint != null)
        {
            _targetFlourYPosition = 0;
        }
      
        // Any type other than WOOD, including PAPER, gets the metal animations.
        frontPartAnim.Play((boxType == WOOD) ? "WoodBoxFrontIdle" : "MetalBoxFrontIdle");
        if (boxType == WOOD)
        {
            tapFrontAnim = "WoodBoxFrontTap";
            tapBackAnim = "WoodBoxBackTap";
            bangFrontAnim = "WoodBoxFrontOpen";
            bangBackAnim = "WoodBoxBackOpen";
        }
        else
        {// METALL
            tapFrontAnim = "MetalBoxFrontTap";
            tapBackAnim = "WMetalBoxBackTap";
            bangFrontAnim = "MetalBoxFrontOpen";
            bangBackAnim = "MetalBoxBackOpen";
        }

        // Wood boxes get 0.5 life and all others 4.0.
        life = (boxType == WOOD) ? 0.5f : 4.0f;
        bonusInstance = Instantiate(bonusContent.bonus) as GameObject;
        bonusScript = bonusInstance.GetComponent<Bonus>();
        bonusScript.parachudeScript = this;
        bonusInstance.transform.parent = this.gameObject.transform;
        bonusInstance.transform.localPosition = new Vector3(0, 0, 0);
        // Kept at 0.1 scale while inside the box. bang grows it to 0.5.
        bonusInstance.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        bonusScript.point2 = endPoint;

        TopPanel.addObjectForTracking(gameObject, frontPart.GetComponent<exSprite>());
    }


    /// <summary>
    /// Stop and ReStart freeze and resume both Update's fall and the box's legacy animation.
    /// </summary>
    public void Stop()
    {
        isStoped = true;
        transform.animation.Stop();
    }

    public void ReStart()
    {
        isStoped = false;
        transform.animation.Play();
    }

	/// <summary>
	/// True when the tap circle hits the parachute, the front or the back. Parts are tested in that
	/// order, and the first hit stops the checks.
	/// </summary>
	public bool CheckFire(Vector2 center, float radius)
	{
        if (GeomertyController.CheckBirdTap(parachudePart, center, radius))
        {
            return true;
        }

        if (GeomertyController.CheckBirdTap(frontPart, center, radius))
        {
            return true;
        }

        if (GeomertyController.CheckBirdTap(backPart, center, radius))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Deactivates the bonus and fades all three parts without destroying anything.
    /// </summary>
    public void HideAll()
    {
        if (bonusInstance != null)
        {
            bonusInstance.SetActive(false);
        }

        parachudePart.GetComponent<SpriteFadeInOut>().StartFadeOut();
        frontPart.GetComponent<SpriteFadeInOut>().StartFadeOut();
        backPart.GetComponent<SpriteFadeInOut>().StartFadeOut();
    }

    // Update is called once per frame
    void Update()
    {
        if (isStoped)
            return;

        // At 60 fps, with the parachute the box drops about 1.67 per frame, and without it about
        // 16.7. The last step can pass slightly below the target.
        if (transform.localPosition.y > _targetFlourYPosition && !isOnFlour)
        {
            transform.localPosition += new Vector3(0, stepY * Time.deltaTime * (isParachudeExist ? 1 : 10), 0);
        }
        else if (!isOnFlour)
        {
            // Landing is handled once. A parachute still present is removed here.
            isOnFlour = true;
            if (isParachudeExist)
            {
                hideParachude();
            }
        }

        // The ground sprite is set once after landing, and only if the box has not been opened.
        if (!isGrassOutlineSet && isOnFlour && !isOpened)
        {
            setGrassOutline();
            isGrassOutlineSet = true;
        }

		if(isOpened && !isAlphaEnded)
		{
			exSprite frontSprite = frontPart.GetComponent<exSprite>();
			exSprite backSprite  = backPart.GetComponent<exSprite>();
			if(frontSprite != null && backSprite != null)
			{
				// Lerp clamps its factor. With timeToFullOpacity 0.3, alpha is 0.5 after 0.15 s
				// and exactly 0 from 0.3 s on, which then ends the fade.
				float alphaValue = Mathf.Lerp( 1.0f, 0.0f, ( Time.time - openStateStartTime ) / timeToFullOpacity );
				frontSprite.color = new Color(frontSprite.color.r, frontSprite.color.g, frontSprite.color.b, alphaValue);
				backSprite.color = new Color(backSprite.color.r, backSprite.color.g, backSprite.color.b, alphaValue);
				if(alphaValue == 0.0f)
				{
					isAlphaEnded = true;
					removeBox();
				}
			}
			else
			{// if no fade
				isAlphaEnded = true;
				removeBox();
			}
		}
	}

    /// <summary>
    /// Builds the atlas name from box type and ground tag, so a wooden box on grass gives
    /// "wooden_box_front_on-grass". When the tag has neither word, the sprite is left unchanged.
    /// </summary>
    private void setGrassOutline()
    {
        exSprite frontExSprite = frontPart.GetComponent<exSprite>();
        if (frontExSprite != null)
        {
            string iconName = string.Empty;
            if (boxType == ParachudeBonus.WOOD)
            {
                iconName = "wooden_box_front_";
            }
            else if (boxType == ParachudeBonus.METAL)
            {
                iconName = "metal_box_front_";
            }

            if (endPoint.tr.tag.Contains("grass"))
            {
                iconName += "on-grass";
            }
            else if (endPoint.tr.tag.Contains("ground"))
            {
                iconName += "on-ground";
            }
            else
            {
                return;
            }

            frontExSprite.SetSprite(frontExSprite.atlas, frontExSprite.atlas.GetIndexByName(iconName), false);
            // The back half is hidden while the ground sprite is shown. tap turns it on again.
            backPart.SetActive(false);
        }
    }

    /// <summary>
    /// Once the parachute is gone, plays the tap animations on both halves. If the box has landed
    /// and is not yet open, it puts the ground sprite back 0.2 s later. With the parachute still
    /// on, a tap only removes the parachute, and the box then falls ten times faster.
    /// </summary>
    public void tap()
    {
        if (!isParachudeExist)
        {
            backPart.SetActive(true);
            frontPartAnim.Play(tapFrontAnim);
            backPartAnim.Play(tapBackAnim);

            if (isOnFlour && !isOpened)
            {
                this.Invoke("setGrassOutline", 0.2f);
            }
        }
        else
        {
            hideParachude();
        }

        if (Config.soundsIsOn)
        {
            audio.loop = false;

            if (boxType == WOOD)
            {
                // Clip 0 is the tap sound. bang uses clip 1.
                audio.clip = woodenSounds[0];
            }

            if (boxType == METAL)
            {
                audio.clip = metallSounds[0];
            }

            audio.Play();
        }
    }

    /// <summary>
    /// Rewinds and stops the box's own animation, sets its rotation to the end point's rotation,
    /// and plays the parachute's animation. It reads endPoint, so it needs one.
    /// </summary>
    private void hideParachude()
    {
        isParachudeExist = false;
        transform.animation.Rewind();
        transform.animation.Stop();
        transform.transform.rotation = endPoint.tr.rotation;
        parachudePart.animation.Play();
    }


	void hideBox()
	{
		backPart.SetActive(false);
		frontPart.SetActive(false);
	}

    public void bang()
    {
        // The isOpened guard makes repeated bangs do nothing.
        if (!isOpened)
        {
            TopPanel.removeObjectForTracking(gameObject);

            if (isParachudeExist)
            {
                hideParachude();
            }

            frontPartAnim.Play(bangFrontAnim);
            backPart.SetActive(true);
            backPartAnim.Play(bangBackAnim);

            isOpened = true;

            openStateStartTime = Time.time;

            iTween.ScaleTo(bonusInstance, Vector3.one * 0.5f, 0.2f);
            // Moving the bonus under the box's parent lets it outlive the box. Its local y tween
            // then targets the same floor level within that parent.
            bonusInstance.transform.parent = gameObject.transform.parent;

            bonusScript.initPropsAndAddToList(bonusContent);
            bonusScript.point2 = endPoint;

            // move bonus to flour
            iTween.MoveTo(bonusInstance,
                          iTween.Hash(
                              "y",            _targetFlourYPosition,
                              "islocal",      true,
                              "easetype",      "easeOutBounce",
                              "time",         1.0f,
                              "oncomplete",   "removeBox"));

            if (Config.soundsIsOn)
            {
                audio.loop = false;

                if (boxType == WOOD)
                {
                    audio.clip = woodenSounds[1];
                }

                if (boxType == METAL)
                {
                    audio.clip = metallSounds[1];
                }
                audio.Play();
            }
        }
    }

    /// <summary>
    /// Removes the box from the flying-bonus list, passes the drop to the bonus script and destroys
    /// the box 0.5 s later.
    /// </summary>
    void removeBox()
    {
        BonusDuplicator._flyingBonusesInGame.Remove(gameObject);
        bonusScript.DropItemFromDuck();
        Destroy(gameObject, 0.5f);
    }

    /// <summary>
    /// Scans every child Transform by exact name. A missing name leaves its field null, and with
    /// duplicate names the last one found wins.
    /// </summary>
    private void initParts()
    {
        List<Component> components = new List<Component>(gameObject.GetComponentsInChildren(typeof(Transform)));

        List<Transform> transforms = components.ConvertAll(c => (Transform)c);

        foreach (Transform tr in transforms)
        {
            switch (tr.gameObject.name)
            {
                case "Parachude":
                    {
                        parachudePart = tr.gameObject;
                        break;
                    }
                case "BoxBack":
                    {
                        backPart = tr.gameObject;
                        backPartAnim = backPart.GetComponent<exSpriteAnimation>();
                        break;
                    }
                case "BoxFront":
                    {
                        frontPart = tr.gameObject;
                        frontPartAnim = frontPart.GetComponent<exSpriteAnimation>();
                        break;
                    }
            }
        }
    }


    /// <summary>
    /// Draws half-transparent yellow boxes around all three part sprites in the editor.
    /// </summary>
    private void OnDrawGizmos()
    {
        Rect parachudeRect = GeomertyController.CalculateSpriteRect(parachudePart.GetComponent<exSprite>());
        Rect frontPartRect = GeomertyController.CalculateSpriteRect(frontPart.GetComponent<exSprite>());
        Rect backPartRect = GeomertyController.CalculateSpriteRect(backPart.GetComponent<exSprite>());

        Gizmos.color = new Color(Color.yellow.r, Color.yellow.g, Color.yellow.b, 0.5f);
        Gizmos.DrawWireCube(new Vector3(parachudeRect.center.x, parachudeRect.center.y, 0),
                            new Vector3(parachudeRect.width, parachudeRect.height, 10));
        Gizmos.DrawWireCube(new Vector3(frontPartRect.center.x, frontPartRect.center.y, 0),
                    new Vector3(frontPartRect.width, frontPartRect.height, 10));
        Gizmos.DrawWireCube(new Vector3(backPartRect.center.x, backPartRect.center.y, 0),
                    new Vector3(backPartRect.width, backPartRect.height, 10));
    }
}
