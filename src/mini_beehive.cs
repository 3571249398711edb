/*
 * Beehive that registers itself with mini_DuckDublicator and releases bees when shot.
 */
using UnityEngine;

public class mini_beehive : MonoBehaviour
{
    public GameObject beePrefab;
    
    public GameObject beesPoint;

    public float bangScale;

    private GameObject aliveBees;

    void Start()
    {
        mini_DuckDublicator.beehives.Add(gameObject);
    }

    public void runBees()
    {
        // A destroyed Unity object tests false, so a new swarm can only spawn once the previous
        // one is gone.
        if (aliveBees) return;
        aliveBees = Instantiate(beePrefab) as GameObject;
        aliveBees.transform.position = beesPoint.transform.position;
    }

    void Update()
    {

    }
}
