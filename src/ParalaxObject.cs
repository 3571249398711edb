using UnityEngine;

/// <summary>
/// Puts the object at a linear point between min and max, so xK 0 gives min and xK 1 gives max.
/// </summary>
public class ParalaxObject : MonoBehaviour
{
    public float min;
    public float max;


   

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

    }


    public void setPos(float xK)
    {
        
        // Example: min -100, max 300 and xK 0.5 give x = 100.
        transform.position = new Vector3(min + (max-min)*xK, transform.position.y, transform.position.z);

    }
}
