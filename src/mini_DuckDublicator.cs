/*
 * Spawns beekeeper sprites at random spawn points on a repeating random timer, and decides what
 * each shot hits among them and among the beehives. The static ducks and beehives lists are
 * shared: startBeekeeperAnim adds to ducks, mini_beehive adds itself in its Start, and
 * mini_DuckHittingYourFace removes its object from ducks when destroyed. Awake creates new lists,
 * so it has to run before any beehive's Start. checkDuckFor applies shot power to the spawned
 * sprites and returns bang settings only when a beehive is hit.
 */
using UnityEngine;
using System.Collections.Generic;

public class mini_DuckDublicator : MonoBehaviour
{
    public GameObject[] points;

    public GameObject beekeeperSprite;
    private static int beekeeperDeaths = 1;

    public static GameObject bangBeekeeper;
    public GameObject _bangBeekeeper;

    public GameObject _bangPrefab;
    public static GameObject bangPrefab;

    public static List<GameObject> beehives;
    public static List<GameObject> ducks;

    void Awake()
    {
        SpriteTexturesController.ChangeAllTexturesInScene();
        ducks = new List<GameObject>();
        beehives = new List<GameObject>();
    }

    void Start()
    {
        // These are static copies, so the static checkDuckFor can reach the inspector objects. The
        // latest instance's Start overwrites them.
        bangBeekeeper = _bangBeekeeper;
        bangPrefab = _bangPrefab;

        // Random.Range on ints excludes the upper bound, so the first spawn comes after 10.0 to
        // 14.9 seconds.
        float waitTime = Random.Range(100, 150) / 10f;
        Invoke("startBeekeeperAnim", waitTime);

        beekeeperDeaths = 1;
    }

    private void startBeekeeperAnim()
    {
        // When paused, this spawn is skipped and the next one is scheduled as usual.
        if (GameFerma.isPaused) { Invoke("startBeekeeperAnim", Random.Range(30, 50) / 10f); return; }

        int randomPoint = Random.Range(0, points.Length);
        GameObject go = (GameObject)Instantiate(beekeeperSprite, points[randomPoint].transform.position, new Quaternion(0.0f, 0.0f, 0.0f, 0.0f));
        SpriteTexturesController.ChangeTexturesAllChild(go);
        // The sprite is parented to the spawn point's parent, so it moves with that parent.
        go.transform.parent = points[randomPoint].transform.parent; 
        go.GetComponent<PrefabPath>().prefab = beekeeperSprite;

        // Half of the spawns are mirrored. They get a negative x scale and are shifted right by
        // 30% of the sprite width. The point's size sets the scale in both cases.
        if (Random.Range(0, 100) < 50)
        {
            go.transform.position = new Vector3(
                go.transform.position.x + go.GetComponent<exSprite>().width * 0.3f,
                go.transform.position.y, go.transform.position.z);
            go.transform.localScale = new Vector3(
                -points[randomPoint].GetComponent<mini_Point>().size,
                points[randomPoint].GetComponent<mini_Point>().size, 1);
        }
        else go.transform.localScale = new Vector3(
               points[randomPoint].GetComponent<mini_Point>().size,
               points[randomPoint].GetComponent<mini_Point>().size, 1);

        ducks.Add(go);

        // Each later spawn follows 3.0 to 4.9 seconds after the previous one.
        float waitTime = Random.Range(30, 50) / 10f;
        Invoke("startBeekeeperAnim", waitTime);
    }

    /// <summary>
    /// Tests vec against every registered sprite, then against the beehives. Returns GunTargetProps
    /// only for the first beehive hit, and null otherwise, including after a kill.
    /// </summary>
    public static GunTargetProps checkDuckFor(Vector3 vec, float power)
    {
        for (int i = 0; i < ducks.Count; i++)
        {
            GameObject go = ducks[i];

            // The box runs from one sprite width left of the position, with the position as its
            // bottom edge. Mirrored sprites shift it right by its own width. For example, x = 100,
            // width 50 and scale -1 give 50, then 100, so the box covers 100..150.
            Rect rect = new Rect(
                go.transform.position.x - go.GetComponent<exSprite>().width,
                go.transform.position.y,
                go.GetComponent<exSprite>().width * Mathf.Abs(go.transform.localScale.x),
                go.GetComponent<exSprite>().height * Mathf.Abs(go.transform.localScale.y));
            if (go.transform.localScale.x < 0)
                rect.x += rect.width;

            DrawRect(rect);
            if (rect.Contains(vec))
            {
                // бросил осу или пулю по утке.
                go.GetComponent<mini_DuckHittingYourFace>().life -= power;

                // On a kill, the sprite is reported, a bang is spawned at its "bangPoint" child,
                // and 30 points are added. Destroy is deferred, so the list is not changed during
                // this loop; OnDestroy removes the entry later.
                if (go.GetComponent<mini_DuckHittingYourFace>().life <= 0)
                {
                    // утка подохла.
                    GameCompleteController.DuckKilled(go.GetComponent<PrefabPath>().prefab, null);

                    GameObject goBang = (GameObject)Instantiate(bangPrefab) as GameObject;
                    goBang.transform.position = go.transform.FindChild("bangPoint").transform.position;
                    Destroy(go);

                    TopPanel.addScore(30);
                    return null;
                }
                else
                {
                    // The killed flag makes the hit animation start only once, however many
                    // non-lethal hits follow.
                    if (!go.GetComponent<mini_DuckHittingYourFace>().killed)
                    {
                        go.GetComponent<exSpriteAnimation>().Play("ferma-bonus-level-10-beekeeper-bang");
                        go.GetComponent<mini_DuckHittingYourFace>().killed = true;
                    }
                }
            }
        }

        foreach (GameObject go in beehives)
        {
            // Beehive boxes are centred on the hive's position, unlike the sprite boxes above.
            Rect rect = new Rect(
                go.transform.position.x - go.GetComponent<exSprite>().width / 2,
                go.transform.position.y - go.GetComponent<exSprite>().height / 2,
                go.GetComponent<exSprite>().width * Mathf.Abs(go.transform.localScale.x),
                go.GetComponent<exSprite>().height * Mathf.Abs(go.transform.localScale.y));

            DrawRect(rect);

            if (rect.Contains(vec))
            {
                go.GetComponent<mini_beehive>().runBees();

                float bangScale = go.GetComponent<mini_beehive>().bangScale;
                return new GunTargetProps(bangScale, go.transform.position.z - 1f);
            }
        }

        return null;
    }

    /// <summary>
    /// Draws the box outline at z = -400 for 0.2 seconds in the Scene view.
    /// </summary>
    private static void DrawRect(Rect rect)
    {
        Color col = new Color(255f, 0f, 0f, 255f);
        Debug.DrawLine(new Vector3(rect.x, rect.y, -400), new Vector3(rect.x, rect.y + rect.height, -400), col, 0.2f);
        Debug.DrawLine(new Vector3(rect.x + rect.width, rect.y, -400), new Vector3(rect.x + rect.width, rect.y + rect.height, -400), col, 0.2f);

        Debug.DrawLine(new Vector3(rect.x, rect.y, -400), new Vector3(rect.x + rect.width, rect.y, -400), col, 0.2f);
        Debug.DrawLine(new Vector3(rect.x, rect.y + rect.height, -400), new Vector3(rect.x + rect.width, rect.y + rect.height, -400), col, 0.2f);
    }

    void Update()
    {
    }
}
