/*
 * Once per second, picks the first tracked duck whose x lies within the camera's width. It spawns
 * a flash and a black duck at that duck's position, adds 25 score, gives the kill bonus and
 * destroys the duck.
 */
using UnityEngine;

public class BonusFlashDuplicator : MonoBehaviour
{
    public GameObject blackDuckPrefab;
    public GameObject flashPrefab;

    private float totalTime;
    private float interval;
    private Transform camTr;

    // Use this for initialization
    void Start()
    {
        interval = 1;

        camTr = Camera.main.transform;
    }

    // Update is called once per frame
    void Update()
    {
        totalTime += Time.deltaTime;
        if (totalTime < interval)
            return;
        // find first duck in ferma
        totalTime = 0;
        Bird firstDuck = null;
        // Ducks are checked in list order and only on x, so the first visible one in the list is
        // taken, not the nearest.
        foreach (Bird bird in FlyingDuplicator.ducksInGame)
        {
            if (bird.transform.position.x > camTr.position.x - GameFerma.cameraWight3d / 2)
            {
                if (bird.transform.position.x < camTr.position.x + GameFerma.cameraWight3d / 2)
                {
                    firstDuck = bird;
                    break;
                }
            }
        }

        if (firstDuck != null)
        {
            GameObject flashInstance = Instantiate(flashPrefab) as GameObject;
            // This local hides the field of the same name. The spawned copy also takes the duck's
            // scale.
            GameObject blackDuckPrefab = Instantiate(this.blackDuckPrefab) as GameObject;

            flashInstance.transform.position = firstDuck.transform.position;             
            blackDuckPrefab.transform.position = firstDuck.transform.position;
            blackDuckPrefab.transform.localScale = firstDuck.transform.localScale;

            TopPanel.addScore(25);

            BonusDuplicator.giveBonusForKill(firstDuck.gameObject);
            Destroy(firstDuck.gameObject);
        }
    }
}
