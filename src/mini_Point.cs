/*
 * Per spawn point size, used as the scale of sprites spawned there.
 */
using UnityEngine;

public class mini_Point : MonoBehaviour
{
    public float size = 1;

    void Start()
    {
    }

    void Update()
    {
    }
}
