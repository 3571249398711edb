/*
 * Pulses an exSprite's alpha once per Show call: Update raises alpha by 10 per second until it
 * reaches 1, then clears the flag so alpha falls back to 0 and stays idle there.
 */
using UnityEngine;

public class spaceBL05_energyField : MonoBehaviour
{
	private bool isShow = false;
	
	public void Show()
	{
		isShow = true;
	}
	private exSprite sprite;
	// Use this for initialization
	void Start ()
	{
		sprite = this.gameObject.GetComponent<exSprite>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (sprite.color.a == 0 && isShow == false)
		{
			return;
		}
		if (isShow == false)
		{
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a - 10*Time.deltaTime);
		}
		if (isShow == true)
		{
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a + 10*Time.deltaTime);
		}
		
		if (sprite.color.a < 0)
		{
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0);
		}
		else if (sprite.color.a >= 1)
		{
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1);
			// Reaching full opacity ends the rise, so a pulse from zero lasts about 0.2 seconds in
			// total.
			isShow = false;
		}
	}
}
