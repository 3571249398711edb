/*
 * Parallax variant that spreads each layer along x by a fraction of its spare width and leaves y
 * and z alone.
 */
using UnityEngine;

public class mini_Paralax : Paralax
{
    void Start()
    {
    }

    void Update()
    {
    }

    public override void setPos(float xK, float yK)
    {
        for (int i = 0; i < paralaxObjects.Length; i++)
        {
            // For example, wordlWidth 2000, a layer width of 1200 and xK 0.5 give x = 400. yK is
            // not used.
            float x = (wordlWidth - paralaxObjects[i].width) * xK;
            paralaxObjects[i].parlaxObject.transform.position = new Vector3(x,paralaxObjects[i].parlaxObject.transform.position.y,paralaxObjects[i].parlaxObject.transform.position.z);
        }
    }
}
