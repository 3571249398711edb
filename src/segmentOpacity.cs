/*
 * After StartShow, Update raises the sprite's alpha by 0.075 each frame and stops after a frame
 * that began with alpha at 1 or more.
 */
using UnityEngine;

public class segmentOpacity : MonoBehaviour {
	
	bool isStart = false;
	
	exSprite sprite;
	
	public void StartShow()
	{
		sprite = gameObject.GetComponent<exSprite>();
		isStart = true;
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if (!isStart)
		{
			return;
		}
		
		if(sprite.color.a >= 1.0f)
		{
			isStart = false;
		}
		
		sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a + 0.075f);
		
	}
}
