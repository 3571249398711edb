using UnityEngine;

public class HelperAlpha : MonoBehaviour 
{
	public float timeOut = 3.0f;
	private exSprite sprite;
	
	void Start () 
	{
		sprite = GetComponent<exSprite>();
			
		if(sprite == null)
		{
			Debug.LogError("!!!");
			Debug.Break();
		}
	}
	
	void Update () 
	{
		// Fades alpha from 0 to 1 over timeOut seconds since game start, not since the object
		// spawned. Later objects start partly faded or do not fade at all.
		if(Time.time <= timeOut && sprite != null)
		{
			sprite.color = new Color(sprite.color.r,
									sprite.color.g,
									sprite.color.b,
									Mathf.Lerp(0.0f, 1.0f, Time.time / timeOut));
		}
	}
}
