using UnityEngine;

/// <summary>
/// Animation-event target that switches the grenade launcher between its open reload sprite and its
/// idle sprite.
/// </summary>
public class GranateGun : MonoBehaviour 
{
	exSpriteAnimation spriteAnim = null;
	// Use this for initialization
	void Start () 
	{
		spriteAnim = GetComponent<exSpriteAnimation> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void SetOpen()
	{
		spriteAnim.Play ("gun_reload");
	}

	void SetClose()
	{
		spriteAnim.Play("gun_idle");
	}

	void StartAnimHand()
	{
	}
}
