/*
 * Spawns ZikZak enemies and resolves shots at them. Start copies the inspector prefabs into static
 * fields and schedules CreateZikZak, which reschedules itself every timeBetween seconds. Each run
 * places a new enemy at a random spawn point within half the camera width and half Config.HEIGHT
 * of the camera, parents it there and adds it to the static ducks list. checkDuckFor tests a shot
 * point against each listed enemy. On a hit it subtracts power from the enemy's life, then either
 * scores and swaps the enemy for a bang or starts its tap reaction once.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZikZak_Dublicator : MonoBehaviour
{
	public GameObject zikZakPrefab;
	/// <summary>
	/// A static copy, set in Start, lets ZikZak_AI and checkDuckFor report this prefab without a
	/// reference to this component.
	/// </summary>
	public static GameObject _zikZakPrefab;
	
	public GameObject pointsFirst=null;
	public GameObject pointsSecond=null;
	public float timeBetween=3;
	
	public GameObject _bangPrefab;
	static GameObject bangPrefab;
	
	/// <summary>
	/// Shared by every spawner and enemy: CreateZikZak adds entries, and ZikZak_AI removes its own
	/// in OnDestroy.
	/// </summary>
	public static List<GameObject> ducks=new List<GameObject>();
	
	static int ZikZakDeath = 1;
	
	public Transform[] poinstTrs;
	
	void Awake(){
		SpriteTexturesController.ChangeAllTexturesInScene();
	}
	
	void Start ()
	{
		bangPrefab=_bangPrefab;
		_zikZakPrefab=zikZakPrefab;
		Invoke("CreateZikZak",timeBetween);
		ZikZakDeath = 1;
	}
	
	void Update(){
	}
	
	void CreateZikZak()
	{
		// While paused, only the next check is scheduled, so spawning carries on after unpausing.
		if(GameFerma.isPaused)
		{
			Invoke("CreateZikZak",timeBetween);
			return;
		}
		
		bool isCreate=true;
		
		if(zikZakPrefab!=null)
		{
			List<Transform> arrVisiblePOint=new List<Transform>() as List<Transform>;
			
			foreach(Transform _trs in poinstTrs)
			{
				if(Mathf.Abs (Camera.main.transform.position.x - _trs.position.x) < GameFerma.cameraWight3d *0.5f)
				{
					if(Mathf.Abs (Camera.main.transform.position.y - _trs.position.y) < Config.HEIGHT *0.5f)
					{
						arrVisiblePOint.Add(_trs);
					}
				}
			}
			
			if(arrVisiblePOint.Count>0)
			{
				GameObject duck = Instantiate(zikZakPrefab) as GameObject;  
				SpriteTexturesController.ChangeTexturesAllChild(duck);
				Transform poinstrParent=(Transform)arrVisiblePOint[Random.Range(0,arrVisiblePOint.Count)];
				
				duck.transform.position=poinstrParent.position;
				duck.transform.parent=poinstrParent.transform;
				duck.transform.localScale=poinstrParent.transform.localScale;
				ducks.Add(duck);
			}
			else
			{
				// With no point on screen it retries after 0.25 seconds; clearing isCreate skips
				// the full-interval schedule below.
				Invoke("CreateZikZak",0.25f);
				isCreate=false;
			}
		}
		else
		{
			Debug.Log("No ZikZak prefab");
		}
		if(isCreate)
		{
			Invoke("CreateZikZak",timeBetween);
		}
	}
	
	
	static void DrawRect(Rect rect)
	{
		Debug.DrawLine(new Vector3(rect.x,rect.y,-400),new Vector3(rect.x,rect.y+rect.height,-400),new Color(255,0,0,255),0.2f);
		Debug.DrawLine(new Vector3(rect.x+rect.width,rect.y,-400),new Vector3(rect.x+rect.width,rect.y+rect.height,-400),new Color(255,0,0,255),0.2f);
		Debug.DrawLine(new Vector3(rect.x,rect.y,-400),new Vector3(rect.x+rect.width,rect.y,-400),new Color(255,0,0,255),0.2f);
		Debug.DrawLine(new Vector3(rect.x,rect.y+rect.height,-400),new Vector3(rect.x+rect.width,rect.y+rect.height,-400),new Color(255,0,0,255),0.2f);
	}
	
	public static GunTargetProps checkDuckFor(Vector3 vec,float power)
	{
		for(int i=0;i<ducks.Count;i++)
		{
			GameObject duck=ducks[i];
			// The hit box is centred on x but starts at the enemy's y and extends upward by the
			// sprite height, using absolute scale so flipped enemies still register.
			Rect rect=new Rect(duck.transform.position.x - duck.GetComponent<exSprite>().width*Mathf.Abs(duck.transform.localScale.x)/2,
							     duck.transform.position.y,
							     duck.GetComponent<exSprite>().width*Mathf.Abs(duck.transform.localScale.x),
							     duck.GetComponent<exSprite>().height*Mathf.Abs(duck.transform.localScale.y));
			
			// Outlines the box in red for 0.2 seconds through Debug.DrawLine.
			DrawRect(rect);
			
			if(rect.Contains(vec))
			{
				duck.GetComponent<ZikZak_AI>().life-=power;
				
				if(duck.GetComponent<ZikZak_AI>().life<=0)
				{		
					TopPanel.addScore(duck.GetComponent<ZikZak_AI>().score);
					GameCompleteController.DuckKilled(_zikZakPrefab, null, false);
					GameObject _duck = Instantiate(bangPrefab) as GameObject;   
					_duck.transform.position=duck.transform.position;
					Destroy(duck);
					// Returning stops the loop at the first kill, so one shot kills at most one
					// enemy, while non-lethal hits move on to further enemies.
					return null;
				}
				else
				{
					// isStartHide makes the tap reaction play only on the first non-lethal hit.
					if(!duck.GetComponent<ZikZak_AI>().isStartHide){
						duck.GetComponent<ZikZak_AI>().tap();	
						duck.GetComponent<ZikZak_AI>().isStartHide = true;
					}
				}
			}
		}
		
		return null;
	} 
	
	/// <summary>
	/// Returns arr followed by poinst's child transforms; GetTransforms leaves out the container's
	/// own transform.
	/// </summary>
	Transform[] AddTransforms(Transform[] arr,GameObject poinst)
	{
		Transform[] arr_new = GetTransforms(poinst);
		List<Transform> _tmp=new List<Transform>() as List<Transform>;
		
		for(int i=0;i<arr.Length;i++)
		{
			_tmp.Add(arr[i]);
		}
		for(int i=0;i<arr_new.Length;i++)
		{
			_tmp.Add(arr_new[i]);
		}
		return _tmp.ToArray();
	}
	
	Transform[] GetTransforms(GameObject _pointsConteiner)
	{
		if(_pointsConteiner!=null)
		{
			List<Component> _pList= new List<Component>(_pointsConteiner.GetComponentsInChildren(typeof(Transform)));
			List<Transform> _pListTrans=_pList.ConvertAll<Transform>(delegate(Component c){
				return (Transform) c;});
			_pListTrans.Remove(_pointsConteiner.transform);
			return _pListTrans.ToArray();
		}
		return null;
	}
}
