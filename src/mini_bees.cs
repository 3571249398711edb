/*
 * Bee swarm helpers that tween the swarm upward, reparent it to the camera, and switch it to its
 * second animation.
 */
using UnityEngine;

public class mini_bees : MonoBehaviour
{
    void Start()
    {
    }

    private void moveUp()
    {
        // Moves up by Screen.height in local units over half a second.
        iTween.MoveBy(gameObject, iTween.Hash("y", Screen.height, "time", 0.5, "islocal", true));
    }

    private void moveToCameraTransform()
    {
        GameObject cam = GameObject.FindGameObjectWithTag("MainCamera");
        gameObject.transform.parent = cam.transform;
    }

    private void runSecondPartAnimation()
    {
        gameObject.GetComponent<exSpriteAnimation>().Play("bees-small-02");
    }

    void Update()
    {

    }
}
