/*
 * Computes world-space rectangles for exSprite objects and tests them for overlap with a square
 * around a weapon point. CheckBirdTap calls the public CalculateSpriteRect, which takes size and
 * trim data from the playing animation frame or else from the sprite's own atlas element. The
 * private overload then applies transform, scale, offset and anchor. IsRectCross compares the two
 * rects using IsLineCross and corner containment.
 */
using UnityEngine;

public class GeomertyController : MonoBehaviour 
{
	/// <summary>
	/// Returns a Rect whose x,y is its minimum corner. Sizes combine the sprite's scale with
	/// lossyScale. posX and posY start at the pivot and are moved to the left and top edges.
	/// </summary>
	private static Rect CalculateSpriteRect(exSprite sprite, float spriteWidth, float spriteHeight,Rect trimRect, Vector2 originalSize )
	{
		if (sprite == null)
		{
			return new Rect(0, 0, 0, 0);
		}
		
		float width   = spriteWidth * sprite.scale.x * sprite.gameObject.transform.lossyScale.x;
		float height  = spriteHeight * sprite.scale.y * sprite.gameObject.transform.lossyScale.y;
		
		float posX = sprite.gameObject.transform.position.x + sprite.offset.x * sprite.gameObject.transform.lossyScale.x;
		float posY = sprite.gameObject.transform.position.y + sprite.offset.y * sprite.gameObject.transform.lossyScale.y;
		
		// These are the margins trimmed off each side of the original image, in pixels, then
		// scaled to world units the same way as the size.
		var ratioRight = (originalSize.x - trimRect.x - trimRect.width);
		var ratioLeft  = trimRect.x;

		ratioRight = ratioRight * sprite.scale.x * sprite.gameObject.transform.lossyScale.x;
		ratioLeft  = ratioLeft  * sprite.scale.x * sprite.gameObject.transform.lossyScale.x;

		var ratioTop    = (originalSize.y - trimRect.y - trimRect.height);
		var ratioBottom = trimRect.y;
		
		ratioTop    = ratioTop    * sprite.scale.y * sprite.gameObject.transform.lossyScale.y;
		ratioBottom = ratioBottom * sprite.scale.y * sprite.gameObject.transform.lossyScale.y;
		
		// Centre anchors shift by half the difference of opposite margins; the edge anchors below
		// use the single margin on their own side.
		var offset = new Vector2((ratioRight-ratioLeft)/2.0f,  (ratioTop-ratioBottom)/2.0f);
		var factor = Vector2.zero;
		
		// factor holds fractions of width and height that carry the pivot to the left and top
		// edges. An anchor outside these nine leaves it zero.
		if (sprite.anchor == exPlane.Anchor.TopLeft || sprite.anchor == exPlane.Anchor.MidLeft || sprite.anchor == exPlane.Anchor.BotLeft)
		{
			factor = new Vector2(0, factor.y);
			offset = new Vector2(-ratioLeft, offset.y);
		}
		else if (sprite.anchor == exPlane.Anchor.TopCenter || sprite.anchor == exPlane.Anchor.MidCenter || sprite.anchor == exPlane.Anchor.BotCenter)
		{
			factor = new Vector2(-0.5f, factor.y);
		}
		else if (sprite.anchor == exPlane.Anchor.TopRight || sprite.anchor == exPlane.Anchor.MidRight || sprite.anchor == exPlane.Anchor.BotRight)
		{
			factor = new Vector2(-1.0f, factor.y);
			offset = new Vector2(ratioRight, offset.y);
		}
		
		if (sprite.anchor == exPlane.Anchor.TopLeft || sprite.anchor == exPlane.Anchor.TopCenter || sprite.anchor == exPlane.Anchor.TopRight)
		{	
			factor = new Vector2(factor.x, 0.0f);
			offset = new Vector2(offset.x, -ratioBottom);
		}
		else if (sprite.anchor == exPlane.Anchor.MidLeft || sprite.anchor == exPlane.Anchor.MidCenter || sprite.anchor == exPlane.Anchor.MidRight)
		{
			factor = new Vector2(factor.x, 0.5f);
		}
		else if (sprite.anchor == exPlane.Anchor.BotLeft || sprite.anchor == exPlane.Anchor.BotCenter || sprite.anchor == exPlane.Anchor.BotRight)
		{
			factor = new Vector2(factor.x, 1.0f);
			offset = new Vector2(offset.x, ratioTop);
		}
		
		// Example: MidCenter, size 10 by 4, pivot (5,2): posX = 5 - 5 = 0 and posY = 2 + 2 = 4,
		// giving a rect from (0,0) to (10,4).
		posX = posX + width * factor.x;
		posY = posY + height * factor.y;
		
		if (sprite.useTextureOffset)
		{
			posX = posX - offset.x;
			posY = posY + offset.y;
		}

		// A negative scale yields a negative size. The edge coordinate is moved by that amount and
		// the size is made positive, so the result never has a negative size.
		if (height < 0)
		{
			posY  = posY - height;
			height = Mathf.Abs(height);
		}

		if (width < 0)
		{
			posX = posX + width;
			width = Mathf.Abs(width);
		}

		return new Rect(posX, posY - height, width, height);
	}
	/// <summary>
	/// Each guard sets check rather than returning. The sprite's static atlas element is used
	/// instead when there is no animation component, no state or clip, a frame index of -1, or a
	/// frame past the atlas's element count.
	/// </summary>
	public static Rect CalculateSpriteRect(exSprite sprite)
	{
		if (sprite == null)
		{
			return new Rect(0, 0, 0, 0);
		}
		
		exSpriteAnimation animation = null;
		exSpriteAnimState state = null;
		exSpriteAnimClip animClip = null;
		animation = sprite.gameObject.GetComponent<exSpriteAnimation>();
		
		float width;
		float height;
		Rect trimRect;
		Vector2 originalSize;
		
		bool check = false;
		if (animation == null)
		{
			check = true;
		}
		
		if (!check)
		{
			state = animation.GetCurrentAnimation();
			if (state == null)
			{
				check = true;
			}
		}
		
		if (!check)
		{
			animClip = state.clip;
			if (animClip == null)
			{
				check = true;
			}
		}
		
		int curFrame = 0;
		exAtlas curAtlas = null;
		if (!check && animation.GetCurFrameIndex() == -1)
		{
			check = true;
		}
		
		if (!check)
		{
			curFrame = animation.GetCurFrameInfo().index;
			curAtlas = animation.GetCurFrameInfo().atlas;
			
			if (curAtlas.elements.Length <= curFrame)
			{
				Debug.LogError("!!!! animClip.frameInfos.Count <= curFrame");
				check = true;
			}
		}
		
		if (!check)
		{
			trimRect = curAtlas.elements[curFrame].trimRect;
			originalSize = new Vector2(curAtlas.elements[curFrame].originalWidth, curAtlas.elements[curFrame].originalHeight);
			
			// An animated frame uses the trimmed size; the fallback uses sprite.width and
			// sprite.height.
			width  = trimRect.width;
			height = trimRect.height;
		}
		else
		{
			trimRect = sprite.atlas.elements[sprite.index].trimRect;
			originalSize = new Vector2(sprite.atlas.elements[sprite.index].originalWidth, sprite.atlas.elements[sprite.index].originalHeight);
			
			width  = sprite.width;
			height = sprite.height;
		}
		
		return CalculateSpriteRect(sprite, width, height, trimRect, originalSize);
	}

	public static bool CheckBirdTap( GameObject birdGo , Vector2 weaponCenter , float radius )
	{
		// This is a square of side radius centred on weaponCenter: centre (10,10) with radius 4
		// spans 8 to 12 on both axes. A bird without an exSprite gets the zero rect.
		Rect weaponRect = new Rect(weaponCenter.x-radius/2,weaponCenter.y-radius/2,radius,radius);//武器矩形体
		Rect birdRect  = CalculateSpriteRect(birdGo.gameObject.GetComponent<exSprite>());

		return IsRectCross(birdRect, weaponRect);
	}

	/// <summary>
	/// Edge crossings miss a rect lying wholly inside the other, and IsLineCross rejects parallel
	/// edges, so corner containment is checked after the sixteen edge pairs.
	/// </summary>
	public static bool IsRectCross(Rect rc1, Rect rc2)
	{  
		// Each Vector4 is one segment as (x1, y1, x2, y2), in the order xMin, xMax, yMin and yMax
		// edge.
		Vector4[] lines1 = new Vector4[4];
		Vector4[] lines2 = new Vector4[4];
		//存储4条边线段的4条边的两个端点
		lines1[0] = new Vector4(rc1.xMin, rc1.yMax, rc1.xMin, rc1.yMin);
		lines1[1] = new Vector4(rc1.xMax, rc1.yMax, rc1.xMax, rc1.yMin);
		lines1[2] = new Vector4(rc1.xMin, rc1.yMin, rc1.xMax, rc1.yMin);
		lines1[3] = new Vector4(rc1.xMin, rc1.yMax, rc1.xMax, rc1.yMax);
		//矩形2的4条边
		lines2[0] = new Vector4(rc2.xMin, rc2.yMax, rc2.xMin, rc2.yMin);
		lines2[1] = new Vector4(rc2.xMax, rc2.yMax, rc2.xMax, rc2.yMin);
		lines2[2] = new Vector4(rc2.xMin, rc2.yMin, rc2.xMax, rc2.yMin);
		lines2[3] = new Vector4(rc2.xMin, rc2.yMax, rc2.xMax, rc2.yMax);
		
		foreach (Vector4 l1 in lines1)
		{
			// Edge coordinates are truncated to int here, while the containment checks below use
			// the float rects.
			foreach (Vector4 l2 in lines2)
			{
				//线段与线段相交
				if ( IsLineCross( (int)l1.x,(int)l1.y,(int)l1.z,(int)l1.w, (int)l2.x,(int)l2.y,(int)l2.z,(int)l2.w ) ) return true;
			}
		}
		// 检查包含关系 1inside2 2inside1
		if ( rc1.Contains(new Vector2(rc2.xMin, rc2.yMax))) return true;
		if ( rc1.Contains(new Vector2(rc2.xMin, rc2.yMin))) return true;
		if ( rc1.Contains(new Vector2(rc2.xMax, rc2.yMax))) return true;
		if ( rc1.Contains(new Vector2(rc2.xMax, rc2.yMin))) return true;
		if ( rc2.Contains(new Vector2(rc1.xMin, rc1.yMax))) return true;
		if ( rc2.Contains(new Vector2(rc1.xMin, rc1.yMin))) return true;
		if ( rc2.Contains(new Vector2(rc1.xMax, rc1.yMax))) return true;
		if ( rc2.Contains(new Vector2(rc1.xMax, rc1.yMin))) return true;
		
		return false;
	}
	
	/// <summary>
	/// 跨越实验
	/// 如果两条线段相交，则两条线段必然相互跨立对方。
	/// 若两条线段相交，则必然一条线段的两个端点必然在另一条线段的两侧，
	/// 即一条线段的两端点与另一线段的某一端点构成的两个向量的叉乘必然异号。
	/// (x1－x3)*(y2－y3)－(y1－y3)*(x2－x3)与(x1－x4)*(y2－y4)－(y1－y4)*(x2－x4)异号 且
	/// (x3－x1)*(y4－y1)－(y3－y1)*(x4－x1)与(x3－x2)*(y4－y2)－(y3－y2)*(x4－x2)异号则两线段相交
	/// </summary>
	private static bool IsLineCross(int x11, int y11, int x12, int y12, int x21, int y21, int x22, int y22 )
	{
		// 以两线段为对角线的矩形预先测试,提高性能
        int maxX1 = Mathf.Max( x11, x12 ); 
		int maxY1 = Mathf.Max( y11, y12 );
        int minX1 = Mathf.Min( x11, x12 );
        int minY1 = Mathf.Min( y11, y12 );
        int maxX2 = Mathf.Max( x21, x22 );
        int maxY2 = Mathf.Max( y21, y22 );
        int minX2 = Mathf.Min( x21, x22 );
        int minY2 = Mathf.Min( y21, y22 );

        // Segments whose bounding boxes are disjoint cannot meet, so the cross-product test is
        // skipped.
        if (minX1 > maxX2 || 
			maxX1 < minX2 || 
			minY1 > maxY2 || 
			maxY1 < minY2 ) 
		{
            return false;
        }
		
		int resultX1 = (x12 - x11);
		int resultY1 = (y12 - y11);
		int resultX2 = (x22 - x21);
		int resultY2 = (y22 - y21);
		
		int dx = x11 - x21;
		int dy = y11 - y21;
		
		// result is the cross product of the two direction vectors, computed in double and
		// truncated to int; zero means they are parallel.
		int result = (int)((double)resultY2 * resultX1 - (double)resultX2 * resultY1);
		
		// 两线段平行或共线返回false
        if (result == 0) 
		{
			return false;
        }
		
		int ur, vr;
		
        // With d = p11 - p21, solving p11 + t·d1 = p21 + s·d2 gives s = ur/result and t =
        // vr/result. Both numerators are compared with result instead of dividing, and endpoints
        // count as crossings. Example: (0,0)-(2,2) against (0,2)-(2,0) gives result -8 and ur = vr
        // = 4, so s = t = 0.5.
        if (result > 0)
		{
			ur = (int)((double)resultX1 * dy - (double)resultY1 * dx);
            if (ur < 0 || ur > result)
			{
				return false;
			}
			
			vr = (int)((double)resultX2 * dy - (double)resultY2 * dx);
			if (vr < 0 || vr > result) 
			{
				return false;
			}
        }
        else 
		{
            ur = -( (int)((double)resultX1 * dy - (double)resultY1 * dx) );
            if (ur < 0 || ur > -result)
			{
				return false;
			}
			
			vr = -( (int)((double)resultX2 * dy - (double)resultY2 * dx) );
			if (vr < 0 || vr > -result) 
			{
				return false;
			}
		}
		return true;
	}
}
