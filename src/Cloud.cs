/*
 * Moves the object along x at xStep × 5 units per second, so xStep 10 gives 50 units/s. Past x
 * 2000, a right-moving cloud wraps to -2000. Clouds moving left are never wrapped.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{

    private float minX;
    private float maxX;


    public float xStep = 10;

    void Start()
    {
        minX = -2000;
        maxX = 2000;
    }


    void Update()
    {
        transform.position = new Vector3(transform.position.x + xStep * Time.deltaTime * 5, 
                                         transform.position.y, 
                                         transform.position.z);
        if (xStep > 0)
        {
            if (transform.position.x > maxX)
            {
                transform.position = new Vector3( minX, 
                                                  transform.position.y, 
                                                  transform.position.z);
            }
        }      
    }
}
