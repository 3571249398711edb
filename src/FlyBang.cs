/*
 * Spawns a bang effect at this object's position and scale on start, and plays one random kill
 * sound when sounds are on.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlyBang : MonoBehaviour
{
    public GameObject bangWithoutFog_prefab;
    public List<AudioClip> killSounds;

    private GameObject bangWithoutFog;

    void Start()
    {
        bangWithoutFog = Instantiate(bangWithoutFog_prefab) as GameObject;
        bangWithoutFog.transform.position = gameObject.transform.position;
        bangWithoutFog.transform.localScale = gameObject.transform.localScale;

        if ( Config.soundsIsOn && audio.enabled )
        {
            // Rounding value*(Count-1) gives the index, so the first and last entries get half the
            // odds of middle ones.
            audio.clip = killSounds[Mathf.RoundToInt( UnityEngine.Random.value * (killSounds.Count - 1) )];
            audio.Play();
        }
    }

    void Update()
    {
       
    }
}
