/*
 * Screen-wide super-weapon. It attaches itself to the camera at the bottom centre, hides the gun
 * while it exists and shows it again on destroy. KillAllOnMap and KillAllOnScreen damage or kill
 * flying birds and destroy angry ducks, awarding their score. The bang handlers play explosion
 * sounds and spawn blast prefabs near the lower right of the view.
 */
using UnityEngine;

public class BonusBomb : MonoBehaviour {

    Transform camTr;
    public GameObject killDuckPrefab;	
	public GameObject atomicBombPrefab;
	public GameObject limonkaBombPrefab;
	public Transform startBombPoint;
	Vector3 weaponXYZ;
	/// <summary>
	/// Damage per bird: birds with more lives than this are only hit, the rest are killed.
	/// </summary>
	public float power=5;
    // Use this for initialization
    void Awake () {
        camTr = Camera.main.transform;
		transform.parent=camTr;
		// Half the 3D camera width right and half the screen height down from the camera, at z 50.
		transform.localPosition =new Vector3(GameFerma.cameraWight3d/2, -Config.HEIGHT/2, 50);
	}
	
	void Start () {
		GunController._curentGun.GetComponent<Gun>().Hide(false, 0.5f);
	}
	void OnDestroy()
	{
		if(GunController._curentGun!=null)
		{
			GunController._curentGun.GetComponent<Gun>().Show(false, 0.5f);
		}
	}

    public void KillAllOnMap()
    {
        foreach (Bird d in FlyingDuplicator.ducksInGame)
        {
			if(d.lifes > power)
			{
				d.tap(power,false, GetComponent<PrefabPath>().prefab);
			}
			else
			{
           	 	d.bang(killDuckPrefab,false, GetComponent<PrefabPath>().prefab,false);
			}
        }
		if(AngryDuplicator._angryDucksInGame!=null)
		{
	        foreach (GameObject go in AngryDuplicator._angryDucksInGame)
	        {
				TopPanel.addScore(go.GetComponent<AngryDuck>().score);
	            GameObject g = (GameObject)Instantiate(AngryDuplicator._bangPrefab);
	            g.transform.parent = go.transform.parent;
	            g.transform.localPosition = go.transform.localPosition;
	
	            Destroy(go);
	        }
		}
    }
	void OnDinamiteBang()
	{
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_explodeSmallDinamite);
		
		GameObject bomb = (GameObject)Instantiate(limonkaBombPrefab);
		// Both bang handlers spawn the blast 400 units left of the view's right edge, this one 300
		// units above the bottom edge and the grenade one 400.
		bomb.transform.position=new Vector3(Camera.main.transform.position.x+ GameFerma.cameraWight3d/2-400,Camera.main.transform.position.y- Config.HEIGHT/2+300, bomb.transform.position.z);
	}
	void OnLimonkaBang()
	{
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_explodeGrenade);
		GameObject bomb = (GameObject)Instantiate(limonkaBombPrefab);
		bomb.transform.position=new Vector3(Camera.main.transform.position.x+ GameFerma.cameraWight3d/2-400,Camera.main.transform.position.y- Config.HEIGHT/2+400, bomb.transform.position.z);
	}
	
	void OnDropAtomicBomb()
	{
	}
	
	void OnMolotovCoctail()
	{
	}
	
	
	
	public void KillAllOnScreen()
    {
        foreach (Bird d in FlyingDuplicator.ducksInGame)
        {
			if(d.lifes > 0)
			{
				if(d.transform.position.x > camTr.position.x-GameFerma.cameraWight3d/2)
				{
					if(d.transform.position.x < camTr.position.x+GameFerma.cameraWight3d/2)
					{
						if(d.lifes > power)
						{
							d.tap(power,false, GetComponent<PrefabPath>().prefab);
						}
						else
						{
							d.bang(killDuckPrefab,false, GetComponent<PrefabPath>().prefab,false);							
						}
					}       
				}
			}          
        }

		if(AngryDuplicator._angryDucksInGame!=null)
		{
	        foreach (GameObject go in AngryDuplicator._angryDucksInGame)
	        {
				if(go.transform.position.x >camTr.position.x-GameFerma.cameraWight3d/2)
				{
					if(go.transform.position.x < camTr.position.x+GameFerma.cameraWight3d/2)
					{
						TopPanel.addScore(go.GetComponent<AngryDuck>().score);
			            GameObject g = (GameObject)Instantiate(AngryDuplicator._bangPrefab);
			            g.transform.parent = go.transform.parent;
			            g.transform.localPosition = go.transform.localPosition;
			            Destroy(go);
					}
				}
	        }
		}
    }
}
