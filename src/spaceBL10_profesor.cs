/*
 * Professor enemy. It starts transparent so the base class fades it in, and it has a life value
 * that spaceBL10_main lowers on hits. OnDestroyProfesor hands removal to the main controller.
 * OnProfesorFire drops a weapon object into the camera view, choosing where based on whether the
 * professor is on screen.
 */
using UnityEngine;

public class spaceBL10_profesor : spaceBL10_object 
{
    public GameObject _prefab_Weapon;
    
    public float life;
	
	private bool localPause = false;
	
	public float Life
	{
	    get
	    {
	        return life;
	    }
	    set
	    {
	        life = value;
	    }
	}
	
	// Use this for initialization
	void Start () 
	{
	    sprite =  ((Transform)gameObject.transform).GetComponent<exSprite>();
		sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0);
	}
	
	public void OnDestroyProfesor()
	{
	    // Finds the controller by the object name "Main". DestroyItem there already calls
	    // DestroyObject, so the second call only sets the same flag again.
	    GameObject.Find("Main").GetComponent<spaceBL10_main>().DestroyItem();
	    DestroyObject();
	}

	public void OnProfesorFire()
	{
		// Example: orthographic size 384 and aspect 1.5 give a view 768 by 1152. The default x
		// range is then camera x ±192. A professor off the left edge picks from -526 to -288, and
		// one off the right edge from 288 to 526.
		float worldHeight = 2f * Camera.main.orthographicSize;
		float worldWidth = worldHeight * Camera.main.aspect;
	    float posX=Random.Range(Camera.main.transform.position.x - worldWidth/6f, Camera.main.transform.position.x + worldWidth/6f);
		if(gameObject.transform.position.x < Camera.main.transform.position.x - worldWidth/2f)
		{
			posX=Random.Range(Camera.main.transform.position.x - worldWidth/2f + 50f, Camera.main.transform.position.x - worldWidth/4f);
			Debug.Log("1111");
		}
		else if(gameObject.transform.position.x > Camera.main.transform.position.x + worldWidth/2f)
		{
			posX=Random.Range(Camera.main.transform.position.x +  worldWidth/4f, Camera.main.transform.position.x + worldWidth/2f -50f);
			Debug.Log("222");
		}

	    weaponGO = Instantiate(_prefab_Weapon) as GameObject;

		
	    SpriteTexturesController.ChangeTexturesAllChild(weaponGO);

	    // Parented to the camera so the weapon stays in view; its x comes from posX and its y from
	    // the professor.
	    weaponGO.transform.parent = Camera.main.transform;
	    weaponGO.transform.position = new Vector3(posX, gameObject.transform.position.y, weaponGO.transform.position.z);

	    // Each shot is reported through GameCompleteController.addAttack.
	    GameCompleteController.addAttack();
	}
}
