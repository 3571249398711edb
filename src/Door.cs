using UnityEngine;

/// <summary>
/// Opening pushes the door along z by pushOnZOnOpenIn and closing pulls it back, so calls must
/// alternate.
/// </summary>
public class Door : MonoBehaviour
{
    public float pushOnZOnOpenIn;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnOpen()
    {
        transform.position += new Vector3(0, 0, pushOnZOnOpenIn);
    }

    void OnClose()
    {
        transform.position -= new Vector3(0, 0, pushOnZOnOpenIn);
    }
}
