using UnityEngine;

/// <summary>
/// isFree is set to true on Start.
/// </summary>
public class Slot : MonoBehaviour
{

    [HideInInspector]
    public bool isFree;
    [HideInInspector]
    public Bonus bonus;
    public GameObject shadow;

    // Use this for initialization
    void Start()
    {
        isFree = true;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
