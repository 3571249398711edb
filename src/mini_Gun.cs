/*
 * Component with empty Start and Update methods.
 */
using UnityEngine;

public class mini_Gun : MonoBehaviour
{
    void Start()
    {

    }

    

    void Update()
    {
       
    }
}
