/*
 * Base for the level's touchable objects. Each one fades in at 2 alpha per second until opaque,
 * and once DestroyObject is called it fades out and destroys itself at zero. It also carries the
 * professor flag, the portal index and the pause state for its animation, its tweens and any
 * weapon it fired.
 */
using UnityEngine;

public class spaceBL10_object : touchableItem 
{
    private bool isProfesor = false;
    private int iPortalID;
    public exSprite sprite;
    public GameObject weaponGO;
    private bool isGamePause = false;
    
    private bool isDestroy = false;
    
    public bool ProfesorFlag
    {
        get
        {
            return isProfesor;
        }
        set
        {
            isProfesor = value;
        }
    }
    
    public void SetGamePause(bool flag)
    {
    	isGamePause = flag;
		// The sprite animation is paused only for professors, while tweens are paused for every
		// object.
		if(isGamePause)
		{
			if(isProfesor)
				gameObject.GetComponent<exSpriteAnimation>().Pause();
			iTween.Pause(gameObject);
		}
		else
		{
			if(isProfesor)
				gameObject.GetComponent<exSpriteAnimation>().Resume();
			iTween.Resume(gameObject);
		}
		
		if(weaponGO!=null)
		{
			weaponGO.GetComponent<spaceBL10_weapon>().SetGamePause(flag);
		}
    }

    public int PortalID
    {
        get
        {
            return iPortalID;
        }
        set
        {
            iPortalID = value;
        }
    }
    
    public bool GetDestroy()
    {
        return isDestroy;
    }
    
    public delegate void ItemTouch();
    /// <summary>
    /// Assigned by the spawner, as spaceBL10_main does with MachinePartTouch, and called on touch
    /// by subclasses.
    /// </summary>
    public ItemTouch actionItemTouch;
    void Start () 
    {
        
    }
    
    public void DestroyObject()
    {
        isDestroy = true;
    }
    
    bool isDel = false;
    protected override void Update () 
    {
		// Set after Destroy so the remaining frames before the object is gone do no more work.
		if(isDel)
		{
			return;
		}
		
		if(isGamePause)
		{
			return;
		}
        // Pausing also skips base.Update, so touches are not handled while paused.
        base.Update();
        
        if(!isDestroy)
        {
            float alpha = sprite.color.a;
            if(alpha == 1)
            {
            return;
            }
            // At 2 per second, a fade from 0 to 1 takes 0.5 s. Clamping to exactly 1 is what lets
            // the equality check above stop early.
            alpha = sprite.color.a + 2f*Time.deltaTime;
            if(alpha > 1)
            {
                alpha = 1;
            }
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha);
        }
        else
        {
            float alpha = sprite.color.a;
            // The fade-out clamps to exactly 0, so this check is reached on the frame after alpha
            // gets there.
            if(alpha == 0)
            {
            	Destroy(this.gameObject);
            	isDel = true;
            	return;
            }
            alpha = sprite.color.a - 2f*Time.deltaTime;
            if(alpha < 0)
            {
                alpha = 0;
            }
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha);
        }
    }
}
