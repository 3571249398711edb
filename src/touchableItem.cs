/*
 * Base class that turns mouse or touch input into touchDown, touchUp and
 * touchOutsideWithoutRelease calls for its own object. Awake chooses how hits are tested, and
 * Update polls input every frame. isTouched hit-tests with a raycast from the main camera against
 * this transform, and subclasses override the virtual hooks. A static helper computes a sprite's
 * world rectangle from its size, scales, offsets and anchor.
 */
using UnityEngine;

public class touchableItem : MonoBehaviour
{
	
	public touchType useTouchBy;
	
	protected exSprite spriteComponent;
	
	/// <summary>
	/// Set by touchDown and cleared by touchUp or touchOutsideWithoutRelease; an override that does
	/// not call base leaves it unchanged.
	/// </summary>
	bool isObjectWasTouched = false;
	
	protected virtual void Awake()
	{
		
		spriteComponent = GetComponent<exSprite>();
		// Falls back to touchTestBy_none when the needed component is missing, so isTouched then
		// returns false.
		if(useTouchBy == touchType.touchTestBy_exSprite && spriteComponent == null)
			useTouchBy = touchType.touchTestBy_none;
		
		Collider collider = GetComponent<BoxCollider>();
		if(useTouchBy == touchType.touchTestBy_collider && collider == null)
			useTouchBy = touchType.touchTestBy_none;
	}
	
    
	protected virtual void Update()
	{
		// Desktop uses mouse button 0; other device types loop over every active touch, so several
		// touches can each fire hooks in one frame.
		if( SystemInfo.deviceType == DeviceType.Desktop )
		{
			if( Input.GetMouseButtonDown(0) )
			{
				if(isTouched(Input.mousePosition))
					touchDown();
			}

			if( Input.GetMouseButtonUp(0) )
			{
				if(isTouched(Input.mousePosition))
					touchUp();
			}
			
			// Moving off the object while it is held calls touchOutsideWithoutRelease once,
			// because the base hook clears the flag.
			if(isObjectWasTouched)
			{
				if(!isTouched(Input.mousePosition))
					touchOutsideWithoutRelease();
			}
			
		}
		else
		{
			foreach( Touch touch in Input.touches )
			{
				if( touch.phase == TouchPhase.Began )
				{
					if(isTouched(touch.position))
						touchDown();
				}
				
				if( touch.phase == TouchPhase.Ended )
				{
					if(isTouched(touch.position))
						touchUp();
				}
				
				if(isObjectWasTouched)
				{
					if(!isTouched(touch.position))
						touchOutsideWithoutRelease();
				}
			}
		}
	}
	
	/// <summary>
	/// Only the collider mode can return true, and only when the first raycast hit is this exact
	/// transform; any other collider in front of it blocks the touch.
	/// </summary>
	bool isTouched(Vector3 v3Point)
	{
		//если тачей не ждем, то результат отрицательный всегда.
		if(useTouchBy == touchType.touchTestBy_none)
			return false;
		
		if(useTouchBy == touchType.touchTestBy_collider)
		{
			Ray ray =  Camera.main.ScreenPointToRay(v3Point);
            RaycastHit hit;

			bool isHit = Physics.Raycast(ray,out hit);
			
			if(isHit)
			{
				if(hit.transform != transform)
					return false;
				
				return true;
			}
		}
		else
		if(useTouchBy == touchType.touchTestBy_exSprite)
		{
			new System.Exception("not implemented");
		}
		
		return false;
	}
	
	
	protected virtual void touchUp()
	{
		isObjectWasTouched = false;
	}
	protected virtual void touchDown()
	{
		isObjectWasTouched = true;
	}
	
	protected virtual void touchOutsideWithoutRelease(){
		isObjectWasTouched = false;
	}
	
	
	
	/// <summary>
	/// Returns a world-space rect whose y is the bottom edge, or an empty rect for a null sprite.
	/// Width and height are the sprite size times the sprite scale times lossyScale.
	/// </summary>
	public static Rect CalculateSpriteRect(exSprite sprite)
    {
		if(sprite == null)
			return new Rect(0,0,0,0);
		
		
        float w = sprite.width * sprite.scale.x * sprite.gameObject.transform.lossyScale.x;
        float h = sprite.height * sprite.scale.y * sprite.gameObject.transform.lossyScale.y;

		// The starting point is the transform position plus the plane offset scaled by lossyScale.
		float x = sprite.gameObject.transform.position.x + ((exPlane)sprite).offset.x * sprite.gameObject.transform.lossyScale.x;
		float y = sprite.gameObject.transform.position.y + ((exPlane)sprite).offset.y * sprite.gameObject.transform.lossyScale.y;
		
		Vector2 texOffset =  new Vector2( sprite.atlas.elements[sprite.index].trimRect.x * sprite.scale.x * sprite.gameObject.transform.lossyScale.x,
                                          sprite.atlas.elements[sprite.index].trimRect.y * sprite.scale.y * sprite.gameObject.transform.lossyScale.y);
        Vector2 anchorOffset = Vector2.zero;
		
		// Horizontal anchor: left keeps x; center shifts by half a width and drops the trim x;
		// right shifts by a full width and mirrors the trim x.
		if(sprite.anchor == exPlane.Anchor.TopLeft ||  sprite.anchor == exPlane.Anchor.MidLeft || sprite.anchor == exPlane.Anchor.BotLeft)
		{
			anchorOffset = new Vector2(0.0f , anchorOffset.y);
			texOffset = new Vector2(texOffset.x, texOffset.y);
		}
		else
		if(sprite.anchor == exPlane.Anchor.TopCenter ||  sprite.anchor == exPlane.Anchor.MidCenter || sprite.anchor == exPlane.Anchor.BotCenter)
		{
			anchorOffset = new Vector2(-0.5f , anchorOffset.y);
			texOffset = new Vector2(0, texOffset.y);
		}
		else
		if(sprite.anchor == exPlane.Anchor.TopRight ||  sprite.anchor == exPlane.Anchor.MidRight || sprite.anchor == exPlane.Anchor.BotRight)
		{
			anchorOffset = new Vector2(-1.0f , anchorOffset.y);
			texOffset = new Vector2(-1.0f * texOffset.x, texOffset.y);
		}
		
		
		
		
		// Vertical anchor: top keeps y and flips the trim y; middle adds half a height and drops
		// the trim y; bottom adds a full height.
		if(sprite.anchor == exPlane.Anchor.TopLeft ||  sprite.anchor == exPlane.Anchor.TopCenter || sprite.anchor == exPlane.Anchor.TopRight)
		{
			anchorOffset = new Vector2(anchorOffset.x , 0.0f);
			texOffset = new Vector2(texOffset.x, -1.0f*texOffset.y);
		}
		else
		if(sprite.anchor == exPlane.Anchor.MidLeft ||  sprite.anchor == exPlane.Anchor.MidCenter || sprite.anchor == exPlane.Anchor.MidRight)
		{
			anchorOffset = new Vector2(anchorOffset.x , 0.5f);
			texOffset = new Vector2(texOffset.x, 0);
		}
		else
		if(sprite.anchor == exPlane.Anchor.BotLeft ||  sprite.anchor == exPlane.Anchor.BotCenter || sprite.anchor == exPlane.Anchor.BotRight)
		{
			anchorOffset = new Vector2(anchorOffset.x , 1.0f);
			texOffset = new Vector2(texOffset.x, texOffset.y);
		}
        
        
        

      
        // For example, a 100x40 MidCenter sprite at (0,0) with unit scales gets x = -50 and y =
        // 20, which ends as Rect(-50, -20, 100, 40).
        x += w * anchorOffset.x;
        y += h * anchorOffset.y;
		
		
		if(sprite.useTextureOffset)
		{
			x += texOffset.x;
			y += texOffset.y;
		}
        // A negative scale makes the size negative; the corner is moved by that amount and the
        // size made positive, so the rect keeps a positive width and height.
        if (h < 0)
        {
            y += h;
            h = Mathf.Abs(h);
        }
        if (w < 0)
        {
            x += w;
            w = Mathf.Abs(w);
        }

        // y is the top edge at this point, so subtracting h gives the bottom edge used as the Rect
        // origin.
        return new Rect(x, y-h, w, h);
    }
}
