/*
 * Owns the selected weapon. It builds a name-to-GunProperties map from enabled and robot entries
 * and subscribes to the WeaponRoller's weaponChanged event. On a change it either spawns a robot
 * prefab or swaps the gun and rear-sight instances, saving the old gun's shot count in its
 * properties. The gun is parented to the main camera, and alignGun places and rotates it toward
 * the rear sight. The static _curentGun exposes the active gun to other classes.
 */
using UnityEngine;
using System.Collections.Generic;


public class GunController : MonoBehaviour {

	private const float scaleTimeOut = 0.2f;

	public WeaponRoller roller;	
	public GameObject rearConteiner;
	public GameObject TextureLoaderPrefab;
	
	public List<GunProperties> gunsPropsList;

	private string 		 curGunType;

	[HideInInspector]
	public GameObject 	 curGun;
	public static GameObject _curentGun;

	[HideInInspector]
	public GameObject 	 rearSight;
	private 	bool 	 loading = false;

	private Dictionary<string,GunProperties> gunHash;
	private float curAngleOffset;


	private Gun gunScript;

	private float cameraMaxPos;

	private GameObject oldGun,oldRearSight;

	void Awake(){	
		// Sorted ascending by switchIndex before roller.init receives the list.
		gunsPropsList.Sort((GunProperties a,GunProperties b)=>{
			return a.switchIndex.CompareTo(b.switchIndex);	
		});
	}

	void OnDestroy(){
		_curentGun = null;
	}
	
	public void init(){
		initGunDictionry();
		initRoler();
	}
	
	void initRoler(){
		roller.weaponChanged += new WeaponRoller.SimpleEvent(WeaponChange);
		roller.init(gunsPropsList);
	}
   /// <summary>
   /// Linear search by props.name; returns null when no entry matches.
   /// </summary>
   GunProperties GetGunProperty(string name){
		foreach(GunProperties props in gunsPropsList){
			if(props.name==name){
				return props;
			}
		}
		return null;
	}
	void WeaponChange(string name){

		GunProperties prop  = GetGunProperty(name);

		// Robots do not replace the current gun: one is spawned only when no RobotController
		// instance exists and the roller reports it ready, and its use and destroy callbacks are
		// wired to the roller.
		if(prop!=null && prop.isRobot){
			if(RobotController.instance!=null)return;
			if(!this.roller.GetComponent<WeaponRoller>().IsRobotRedyToUse())return;
			GameObject artilery = Instantiate(prop.gunPrefab) as GameObject;
						
			artilery.GetComponent<RobotController>().eventRoboUse = this.roller.GetComponent<WeaponRoller>().SetRobotProgress;
			artilery.GetComponent<RobotController>().eventRoboDestroy = this.roller.GetComponent<WeaponRoller>().StartRobotReload;
					
			return;
		}

		if(curGunType!=name){
			if(curGunType!=null){
				// A fully spent gun is stored with 0 shots and reloaded; otherwise its count is
				// stored and restored by initGun when the player switches back.
				if(_curentGun.GetComponent<Gun>().curentShoots==gunHash[curGunType].maxShoots){
					gunHash[curGunType].curShoots = 0;
					_curentGun.GetComponent<Gun>().OnReload();
				}else{
					gunHash[curGunType].curShoots = _curentGun.GetComponent<Gun>().curentShoots;
				}
			}
			curGunType = name;
			initGun();			
		}else{
			// Selecting the current weapon again asks for a manual reload.
			gunScript.OnReloadManual();
		}	
	}
	void Start () {
	}
	public void initGun(){
		if(rearSight!=null){
			oldRearSight = rearSight;
		}
		// The new rear sight is created before the old one is destroyed.
		rearSight = Instantiate(gunHash[curGunType].rearSightPrefab) as GameObject;
		rearSight.transform.parent = rearConteiner.transform;
		rearSight.transform.localPosition = new Vector3(0,0,0);
		
		if(oldRearSight!=null){
			Destroy(oldRearSight);
		}
		if(curGun!=null){
			Destroy(curGun);
		}

		curGun =  Instantiate(gunHash[curGunType].gunPrefab) as GameObject;
		curGun.GetComponent<Gun>().curentShoots = gunHash[curGunType].curShoots;
		_curentGun = curGun;
		contunieInitGun();
		rearSight.transform.localScale = new Vector3(1,1,1);
	}
	
	private void contunieInitGun(){
		
		curGun.transform.parent = Camera.main.transform;
		// Offset from the camera: half the camera width to the right, half of Config.HEIGHT down
		// and 100 forward.
		curGun.transform.position = Camera.main.transform.position + new Vector3(GameFerma.cameraWight3d/2,-Config.HEIGHT/2,100); 
		

		gunScript = curGun.GetComponent<Gun>();
		gunScript.props = gunHash[curGunType];
		gunScript.rearSight = rearSight.transform;

		curAngleOffset = gunScript.angleOffset;


		cameraMaxPos = GameFerma.WORLD_WIDTH_3D/2 - GameFerma.cameraWight3d/2;
		alignGun();
	}


	private float GetDistToCorner(Vector2 pos){
		float x = pos.x - curGun.transform.position.x ;
		float y = pos.y - curGun.transform.position.y ;
		
		float val = Mathf.Sqrt(Mathf.Pow(x,2)+Mathf.Pow(y,2));
		
		return val;
	}
	
	
	public void alignGun(){
		if(curGun==null)return;
		// When the rear sight is within 500 units horizontally, the gun is lowered by half the
		// shortfall: distance 300 lowers it by 100. It is then rotated by the Atan2 angle to the
		// sight, in degrees, plus angleOffset.
		float dist = Mathf.Abs(rearSight.transform.position.x-curGun.transform.position.x);
		
		float limit  = 500;
		if(dist < limit){
			
			float minDist = (limit-dist)*0.5f;
			
			curGun.transform.position = Camera.main.transform.position + new Vector3(GameFerma.cameraWight3d/2,-Config.HEIGHT/2 - minDist,100);
		}else{
			curGun.transform.position = Camera.main.transform.position + new Vector3(GameFerma.cameraWight3d/2,-Config.HEIGHT/2,100);
		}
		
		float dx = rearSight.transform.position.x-curGun.transform.position.x;
		float dy = rearSight.transform.position.y-curGun.transform.position.y;
		
		float angle = Mathf.Atan2(dy,dx);
		curGun.transform.eulerAngles = new Vector3(0,0,angle*180/Mathf.PI + curAngleOffset);
	}
	public void StopFire(){
		// Only non-stop weapons need an explicit stop.
		if(gunScript!=null && gunHash[curGunType].isNonStopFire){
			gunScript.StopFire();
		}
	}
    public void StartFire()
    {
		// Firing is blocked until the tutorial counter reaches 102.
		if(Config.tuturialNumber<102){
			return;
		}
        if (gunScript!=null)
        {
            gunScript.StartFire();
        }
    }
	void Update () {
	}
	
	//build hash
	private void initGunDictionry(){
		// Key: the name for robots, the gunType string of the prefab's enum for guns, otherwise
		// resorceAssetName. A duplicate key logs an error and pauses the editor via Debug.Break.
		gunHash = new Dictionary<string, GunProperties>();
		foreach(GunProperties props in gunsPropsList){
			if(props.isEnabled || props.isRobot){
				string key;
				if(props.isRobot){
					key = props.name;
				}
				else if(props.gunPrefab!=null){
					key =Gun.gunType[(int)props.gunPrefab.GetComponent<Gun>().gunTypeEnum];
				}else{
					key = props.resorceAssetName;
				}
				try{
					gunHash.Add(key,props);

				}catch(System.ArgumentException e){
					Debug.LogError("!!! "+e.Message);
					Debug.Break();
				}
			}
		}
	}
	
	
	/// <summary>
	/// The object must unbox to int, for example a boxed GunType.
	/// </summary>
	public static string GunTypeString(object gunTypeName){
		return Gun.gunType[(int) gunTypeName];
	}
	public static string CurrentGunString{
		get{
			if(_curentGun==null){
				return string.Empty;
			}
			// Uses the enum's ToString rather than the gunType array.
			return _curentGun.GetComponent<Gun>().gunTypeEnum.ToString();
		}
	}
}
