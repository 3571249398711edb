/*
 * Places each configured background layer along the world from two fractions in 0..1. init reads
 * the world width from GameFerma and centres every layer, and setPos, which subclasses may
 * override, routes to ferma_setPos.
 */
using UnityEngine;


public class Paralax : MonoBehaviour
{
    public ParalaxObjProperty[] paralaxObjects;

    protected float wordlWidth;
    // Use this for initialization
    void Start()
    {

    
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    public virtual void init()
    {

        wordlWidth = GameFerma.WORLD_WIDTH_3D;

        setPos(0.5f, 0.5f);

    }

    public virtual void setPos(float xK, float yK)
    {
        ferma_setPos(xK, yK);
    }


    private void mini_setPos(float xK)
    {
        for (int i = 0; i < paralaxObjects.Length; i++)
        {
            float xxx = (wordlWidth - paralaxObjects[i].width) * xK;
            if (paralaxObjects[i] != null)
            {
                paralaxObjects[i].parlaxObject.transform.position = new Vector3(xxx, paralaxObjects[i].parlaxObject.transform.position.y, paralaxObjects[i].parlaxObject.transform.position.z);
            }
        }
    }

    /// <summary>
    /// A layer slides over the world width minus its own width, while y is simply height times yK;
    /// z is kept, and layers without an object are skipped. Example: world 1000, layer 400, xK 0.5
    /// gives x 300.
    /// </summary>
    private void ferma_setPos(float xK, float yK)
    {
        for (int i = 0; i < paralaxObjects.Length; i++)
        {
            float xxx = (wordlWidth - paralaxObjects[i].width) * xK;
            float yyy = paralaxObjects[i].height * yK;
            if (paralaxObjects[i].parlaxObject != null)
            {
                paralaxObjects[i].parlaxObject.transform.position = new Vector3(xxx, yyy, paralaxObjects[i].parlaxObject.transform.position.z);
            }
        }
    }
}
