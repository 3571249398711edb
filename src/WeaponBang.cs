/*
 * Spawns an explosion prefab at a hit point and picks its depth and size. With the props' z at 390
 * the point's screen region decides both scale and a fixed z; otherwise the props' absolute scale
 * is used. If sounds are on and the prefab has an AudioSource, it plays at a volume tied to the
 * final scale.
 */
using UnityEngine;

public class WeaponBang : MonoBehaviour
{
    public GameObject BangPrefab;
	// Use this for initialization
	void Start ()
    {
	
	}
	
    public void Bang(Vector3 pos, GunTargetProps targetProps = null)
    {
        // Without props, a GunTargetProps built from 0.3f and 390 is used.
        if(targetProps == null){
            targetProps = new GunTargetProps(0.3f, 390);
        }
        pos = new Vector3(pos.x, pos.y, targetProps.z);
        var targetScale =  Mathf.Abs(targetProps.scale);

        GameObject bang = (Instantiate(BangPrefab) as GameObject);
        bang.transform.position = pos;
        // Regions are tested in order and the first match wins; e.g. (0, 200) falls in the first
        // box and gets scale 0.5 at z 0, while (600, 100) misses it, falls in the second and gets
        // 0.7.
        if (pos.z == 390)
        {
            
            if (bang.transform.position.x > -380 && bang.transform.position.x < 30 && bang.transform.position.y > 138 && bang.transform.position.y < 380)
            {
                bang.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                bang.transform.position = new Vector3(bang.transform.position.x, bang.transform.position.y, 0);
            }else if (bang.transform.position.x > 500 && bang.transform.position.x < 1054 && bang.transform.position.y > -85 && bang.transform.position.y < 259)
            {
                bang.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                bang.transform.position = new Vector3(bang.transform.position.x, bang.transform.position.y, 0);
            }else if (bang.transform.position.y < 50 && bang.transform.position.y > -280)
            {
                bang.transform.position = new Vector3(bang.transform.position.x, bang.transform.position.y, 0);
                bang.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }
            else
            {
                // A y of exactly 50 or -280 matches neither branch, so the bang keeps z 390 and
                // the prefab's own scale.
                if (bang.transform.position.y < -280)
                {
                    bang.transform.position = new Vector3(bang.transform.position.x, bang.transform.position.y, -400);
                    bang.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                }
                else if (bang.transform.position.y > 50)
                {
                    bang.transform.position = new Vector3(bang.transform.position.x, bang.transform.position.y, 225);
                    bang.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                }
            }
        }
        else
        {
            // Taking the absolute value keeps a negative props scale from mirroring the effect.
            bang.transform.localScale = new Vector3(targetScale, targetScale, targetScale);
            if (bang.transform.position.x > 500 && bang.transform.position.x < 1054 && bang.transform.position.y > -85 && bang.transform.position.y < 259)
            {
                
                bang.transform.position = new Vector3(bang.transform.position.x, bang.transform.position.y, 0);
            }
        }

        //Если звуки не отключены в настройках, и у UVSK есть звук в AudioSource, то играем его
        if (Config.soundsIsOn && bang.audio != null)
        {
            // Volume follows size: scale 1.5 gives full volume 1, 0.6 gives 0.4, 0.3 gives 0.2.
            bang.audio.volume = bang.transform.localScale.x / 1.5f;
            bang.audio.Play();
        }
	}
	// Update is called once per frame
	void Update ()
    {
	
	}
}
