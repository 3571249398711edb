/*
 * Shows a flash sprite from the gun and stretches it each frame by the distance from the rear
 * sight point to the main container, or to this object when no container is set. _StartFire
 * re-reads the rear transform, activates the flash, aligns it turned -30 degrees on z and parents
 * it; _StopFire hides it.
 */
using UnityEngine;

public class lightingGun : MonoBehaviour
{

    public GameObject mainContainer;
    Transform _rear;

    public GameObject flash;

    float distFlashOffset = 400;
    float floatflashWidth = 900;

    Transform transformRear;

    // Update is called once per frame
    void Update()
    {
        Scale();
    }

    

    void Scale()
    {
        if (flash != null && flash.activeSelf)
        {
            exSprite exSprite = flash.GetComponent<exSprite>();
            // Width grows linearly with distance: 1300 gives scale 1.5, 650 gives 0.6, and about
            // 217 or less gives 0 or a negative width; height stays 1.
            exSprite.scale = new Vector2(GetDistToCorner(transformRear.position) / (floatflashWidth + distFlashOffset) * 1.8f - 0.3f, 1);
        }

    }

    /// <summary>
    /// Planar distance from x and y only, since the Vector3 positions convert to Vector2.
    /// </summary>
    float GetDistToCorner(Vector2 pos)
    {
        float x = 0;
        float y = 0;
        if (mainContainer != null)
        {
            x = pos.x - mainContainer.transform.position.x;
            y = pos.y - mainContainer.transform.position.y;
        }
        else
        {
            x = pos.x - transform.position.x;
            y = pos.y - transform.position.y;
        }
        float dist = Mathf.Sqrt(Mathf.Pow(x, 2) + Mathf.Pow(y, 2));
        return dist;
    }

    /// <summary>
    /// Acts only while the flash is hidden, so repeated calls don't re-parent it; Scale runs at
    /// once so the first visible frame already has its width.
    /// </summary>
    void _StartFire()
    {
        if (!flash.activeSelf)
        {
            //если мы перезапустили игру нужно получить ссылку ещё раз, иначе будет выпадать ошибка
            transformRear = GameFerma.instance.gunControllerScript.rearConteiner.transform;
            flash.SetActive(true);
            if (mainContainer == null)
            {
                flash.transform.position = gameObject.transform.position;
                flash.transform.eulerAngles = gameObject.transform.eulerAngles + new Vector3(0, 0, -30);
                flash.transform.parent = gameObject.transform;
            }
            else
            {
                flash.transform.position = mainContainer.transform.position;
                flash.transform.eulerAngles = mainContainer.transform.eulerAngles + new Vector3(0, 0, -30);
                flash.transform.parent = mainContainer.transform;
            }
            Scale();
        }
    }

    void _StopFire()
    {
        if (flash.activeSelf)
        {
            flash.SetActive(false);
        }
    }
}
