/*
 * Holds the hit points and hit flag of a spawned beekeeper, which checkDuckFor reads and changes.
 * When the object is destroyed, it removes itself from mini_DuckDublicator.ducks.
 */
using UnityEngine;

public class mini_DuckHittingYourFace : MonoBehaviour
{
    public GameObject med;
    public bool killed;
    public float life = 1f;
    public float score = 20f;

    void Start()
    {

    }

    private void AngryDuckHittingYourFace()
    {
        // Spawns med one sprite size to the side and above this object, scaled by its local scale,
        // at 600 units in front of the camera along z.
        GameObject attackDuck = (GameObject)Instantiate(med, 
            new Vector3(
            this.transform.position.x - this.gameObject.GetComponent<exSprite>().width * 1 * this.transform.localScale.x,
            this.transform.position.y + this.gameObject.GetComponent<exSprite>().height * 1 * this.transform.localScale.y ,
            Camera.main.transform.position.z + 600), new Quaternion(0.0f, 0.0f, 0.0f, 0.0f));

        SpriteTexturesController.ChangeTexturesAllChild(attackDuck);

        float camH = Camera.main.orthographicSize * 2;
        float camW = Camera.main.aspect * camH;

        // The attack is counted only when the spawn's x lies within the orthographic camera's
        // visible width, which is aspect * 2 * orthographicSize.
        if( attackDuck.transform.position.x >= Camera.main.transform.position.x - camW / 2 )
        {
            if (attackDuck.transform.position.x <= Camera.main.transform.position.x + camW / 2)
            {
                GameCompleteController.addAttack();
            }       
        }

        attackDuck.transform.localScale *= 1.3f;
    }

    void Update()
    {

    }

    private void animationKilledFinished()
    {
        Destroy(this.gameObject);
    }

    void OnDestroy()
    {
        mini_DuckDublicator.ducks.Remove(gameObject);
    }
}
