/*
 * Spawns a bang effect half of a 200 height above this object, moves it under this object's parent
 * with this object's local scale, and plays one random kill sound when sounds are on and the audio
 * source is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class AngryBang : MonoBehaviour
{
    public GameObject bangWithoutFog_prefab;

    GameObject bangWithoutFog;
    public List<AudioClip> killSounds;

    void Start()
    {
        float height = 200;

        bangWithoutFog = Instantiate(bangWithoutFog_prefab) as GameObject;
        bangWithoutFog.transform.position = gameObject.transform.position + new Vector3(0, height / 2, 0);
        bangWithoutFog.transform.localScale = base.gameObject.transform.lossyScale;// assume that parent scale is equal to real scale

        bangWithoutFog.transform.parent = base.transform.parent;
        bangWithoutFog.transform.localScale = gameObject.transform.localScale;

        if (Config.soundsIsOn && audio.enabled)
        {
            // Picks an index from 0 to Count - 1. With three clips, Random.value 0.7 gives 0.7 × 2
            // = 1.4, which rounds to index 1.
            audio.clip = killSounds[Mathf.RoundToInt(Random.value * (killSounds.Count - 1))];
            audio.Play();
        }
    }
}
