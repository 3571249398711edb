/*
 * Loads the texture named after this sprite's atlas from Resources and assigns it to the sprite's
 * material at start; nothing happens without an atlas.
 */
using UnityEngine;
using CrystalSDK;

public class locationcomplete_bg : MonoBehaviour {
	
	public locationcomplete_bg ()	{}

	void Start()
	{
        if (gameObject.GetComponent<exSprite>().atlas != null)
        {
            Texture2D imag  = Resources.Load(gameObject.GetComponent<exSprite>().atlas.name) as Texture2D;
            gameObject.GetComponent<exSprite>().renderer.material.mainTexture = imag;
        }
	}

	void Update()
	{
	}
}
