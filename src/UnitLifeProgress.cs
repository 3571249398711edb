/*
 * Shows a life bar by scaling a sprite along x and swapping its atlas frame according to how full
 * the bar is. Setting CurScale, or calling SetPosition with a current and a maximum value, stores
 * the fraction and redraws the bar.
 */
using UnityEngine;

public class UnitLifeProgress : MonoBehaviour
{
    public exSprite progresSprite;
    public float CurScale
    {
        get
        {
            return curScale;
        }
        set
        {
            curScale = value;
            SetPosition(curScale);
        }
    }

    private float curScale;
    string strGreenColor = "LifeProgress_green";
    string strRedColor = "LifeProgress_red";
    string strYelowColor = "LifeProgress_yelow";

    private void SetColor(string color)
    {
        if (progresSprite == null)
            return;
        int index = progresSprite.atlas.GetIndexByName(color);
        // A frame name not found in the atlas leaves the sprite as it is.
        if (index == -1)
            return;
        progresSprite.SetSprite(progresSprite.atlas, index, false);
    }

    private void SetPosition(float scale)
    {
        if (progresSprite == null)
            return;
        // Negative values draw at 0 scale, though curScale keeps the stored value; values over 1
        // are not clamped.
        if (scale < 0)
            scale = 0;
        progresSprite.gameObject.transform.localScale = new Vector3(scale, progresSprite.gameObject.transform.localScale.y, progresSprite.gameObject.transform.localScale.z);

        // Above 0.5 is green, above 0.2 yellow, otherwise red; e.g. 30 of 100 gives 0.3 and
        // yellow, and exactly 0.5 is yellow.
        if (scale > 0.5f)
        {
            SetColor(strGreenColor);
        }
        else if (scale > 0.2f)
        {
            SetColor(strYelowColor);
        }
        else
        {
            SetColor(strRedColor);
        }
    }

    public void SetPosition(float curVal, float maxVal)
    {
        curScale = curVal / maxVal;
        SetPosition(curScale);
    }
}
