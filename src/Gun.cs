/*
 * Runs one weapon's fire cycle. StartFire captures the rear-sight scale and start time and calls
 * Fire, which pulses the rear sight, plays the "fire" animation and blocks repeats through
 * isReady, re-enabled by Invoke of makeItWorking (and, for non-stop weapons, of Fire itself).
 * OnCircleFire counts shots into curentShoots; when no shot is left Fire calls OnReload, which
 * starts the Circle reload, and OnReloaded refills and resets the counters. Bang resolves hits
 * through a scene-specific handler or the flying, angry and bonus checks. Start copies inspector
 * death prefabs into statics that OnDestroy clears.
 */
using UnityEngine;
using System.Collections;
using System;

public class Gun : MonoBehaviour {
	#region Enums
	/// <summary>
	/// Order must match the gunType string array, because callers index gunType with
	/// (int)gunTypeEnum.
	/// </summary>
	public enum GunType {
		SIMPLE,
		DOUBLE_BARRELED,
		CROSSBOW,
		FAST_CROSSBOW,
		LASER_GUN,
		REVOLVER,
		VINCHESTER,
		PLASMA_GUN,
		granadegun,
		BAZUKA,
		ROGATKA,
		PULEMET,
		RIFLE,
		LIGHT_GUN,
		UZI,
		PILESOS_1,
		PILESOS_2,
		PILESOS_3,
		PILESOS_4,
		PILESOS_5,
		ROGATKA_TOP,
		ROBOT_BURREL,
		ROBOT_METAL,
		ROBOT_PULEMET,
		ROBOT_METEOR,
		ROBOT_FREEZ,
		ROBOT_PURPUR,
		ROBOT_ELECTRO

	};
	#endregion
	public Animation mainAnimation;

	public GunType gunTypeEnum;
	public float angleOffset;

	public float reloadDelay;

	/// <summary>
	/// Upper bound for the rear-sight pulse duration and the minimum play time before
	/// StopShootSound stops the clip at once; scaleValue is the pulse's shrink factor.
	/// </summary>
	private const float scaleTimeOut = 0.2f;
	private const float scaleValue = 0.8f;
	
	public static GameObject deathFLPrefab;
	public GameObject deathFlyingPrefab;
	/// <summary>
	/// Statics are shared by all Gun instances: Start overwrites them with this instance's
	/// inspector values and OnDestroy nulls them.
	/// </summary>
	public static DeathPrefabProperties[] deathFLPrefabList;
	public DeathPrefabProperties[] deathFlyingPrefabList;

	public static GameObject deathWKPrefab;
	public GameObject fistChild;

	public static GameObject deathANGRPrefab;
	public GameObject deathAngryPrefab;

	public static GameObject jirdyaiFLPrefabDeath;
	public GameObject jirdyaiFlyingPrefabDeath;
	public static DeathPrefabProperties[] jirdyaiFLPrefabDeathList;
	public DeathPrefabProperties[] jirdyaiFlyingPrefabDeathList;

    public AudioClip[] fireAudio;
    public AudioClip reloadAudio;
	
	[HideInInspector]
	public int curentShoots = 0;
	[HideInInspector]
	public static Vector2 fireVect;
	[HideInInspector]
	public 		GunProperties props;
	
	[HideInInspector]
	static	public 	string[] gunType = new string[]{
		"SIMPLE",
		"DOUBLE_BARRELED",
		"CROSSBOW",
		"FAST_CROSSBOW",
		"LASER_GUN",
		"REVOLVER",
		"VINCHESTER",
		"PLASMA_GUN",
		"granadegun",
		"BAZUKA",
		"ROGATKA",
		"PULEMET",
		"RIFLE",
		"LIGHT_GUN",
		"UZI",
		"PILESOS_1",
		"PILESOS_2",
		"PILESOS_3",
		"PILESOS_4",
		"PILESOS_5",
		"ROGATKA_TOP",
		"ROBOT_BURREL",
		"ROBOT_METAL",
		"ROBOT_PULEMET",
		"ROBOT_METEOR",
		"ROBOT_FREEZ",
		"ROBOT_PURPUR",
		"ROBOT_ELECTRO"	
	};

	
	[HideInInspector]
	public Transform rearSight;
	private exSpriteAnimation exAnim;
	private bool isReloading = false;
	[HideInInspector]
	public bool isReady = true;
	private bool isFiring = false;
	private PulemetFerma pulemetScript;
	private Vector3 weaponXYZ;
	/// <summary>
	/// Rear-sight scale taken at StartFire; Vector3.zero means none captured yet, so
	/// RestoreRearSightScale leaves the scale alone.
	/// </summary>
	private Vector3 v3OldScale;
	/// <summary>
	/// Time of the last StartFire, compared against fireDelayTime in StopFire.
	/// </summary>
	private float t;
	[HideInInspector]
	public bool isWeaponHide = false;

	void OnDestroy(){
		deathFLPrefab = null;
		deathFLPrefabList = null;

		deathWKPrefab = null;
		deathANGRPrefab = null;

		jirdyaiFLPrefabDeath = null;
		jirdyaiFLPrefabDeathList = null;
	}
	void OnShowWeaponComplete(){
		isWeaponHide = false;
	}
	public void Hide(bool isIgnoreTimeScale = false, float time = 0.5f){
		isWeaponHide = true;
		// The position before hiding is stored so Show can return fistChild there.
		weaponXYZ = fistChild.transform.localPosition;
		if(time == 0){
			// Instant hide moves by (+300, -300, 0), like the animated path below that moves only x
			// and y.
			fistChild.transform.localPosition += new Vector3(300f, -300f, 0f);
		}else{
			iTween.MoveTo(fistChild, 
						  iTween.Hash("x", weaponXYZ.x + 300f,
									  "y", weaponXYZ.y - 300f,
						              "time", time, 
						              "islocal", true,
						              "ignoretimescale", isIgnoreTimeScale
						              )
						  );
		}
	}
	public void Show(bool isIgnoreTimeScale = false, float time = 0.5f){
		if(time == 0){
			fistChild.transform.localPosition = weaponXYZ;
			// No tween runs here, so the completion handler is called directly to clear
			// isWeaponHide.
			OnShowWeaponComplete();
		}else{
			iTween.MoveTo(fistChild, 
						iTween.Hash("x", weaponXYZ.x,
						            "y", weaponXYZ.y,
						            "time", time, 
						            "islocal", true,
						            "ignoretimescale", isIgnoreTimeScale,
						            "oncomplete","OnShowWeaponComplete",
						            "oncompletetarget",this.gameObject
						            )
						);
		}
	}
	public void UnHide(bool sIgnoreTimeScale = false){
		Show(sIgnoreTimeScale);
	}

	void Start () {
		deathFLPrefab = deathFlyingPrefab;
		deathFLPrefabList = deathFlyingPrefabList;
		deathANGRPrefab = deathAngryPrefab;
		jirdyaiFLPrefabDeath = jirdyaiFlyingPrefabDeath;
		jirdyaiFLPrefabDeathList = jirdyaiFlyingPrefabDeathList;
	}
	private void RestoreRearSightScale(){
		// Pending pulse tweens are cancelled first so they cannot overwrite the restored scale
		// afterwards.
		iTween.Stop(rearSight.gameObject);
		if(v3OldScale != Vector3.zero){
			rearSight.localScale = v3OldScale; 
		}
	}
	public void StopFire(){
		isFiring = false;

		// If a full fireDelayTime has passed since StartFire the scale is restored now; otherwise
		// it is restored after fireDelayTime. Example: delay 0.3 s and stop after 0.1 s gives a
		// restore 0.3 s later.
		if(Time.time - t > props.fireDelayTime){
			RestoreRearSightScale();
		}else{
			Invoke("RestoreRearSightScale",props.fireDelayTime);
		}

		StopShootSound(true);
	}
	public void StartFire(){
		if(isReady){
			if(TutorialHelper.instance!=null){
				TutorialHelper.instance.ShowTutorial(103, 0.5f);
			}
            // No shot sound while reloading; a random clip is chosen and looped only for non-stop
            // weapons.
            if (fireAudio != null && fireAudio.Length>0 && !isReloading)
            {
				PlayShootSound(fireAudio[UnityEngine.Random.Range(0, fireAudio.Length)], props.isNonStopFire);
            }
			isFiring = true;
			v3OldScale = rearSight.localScale;
			t = Time.time;
			Fire ();
		}
	}
	float startPlayngTime;
	void StartCirleReload(){
        // The reloading message is shown only for multi-shot weapons.
        if (props.maxShoots > 1){
            GameFerma.statusBar.showText(Localization.GetText(Localization.RELOADING_GUN), true);
        }
        // The reload continues from the count already shown in the current Circle.
        int curentPatron = WeaponRoller.currectCircle.GetComponent<Circle>().count;
		WeaponRoller.currectCircle.GetComponent<Circle>().StartReloading(curentPatron,reloadDelay);
	}
	/// <summary>
	/// Refuses while reloading, while not ready, while a PULEMET or LIGHT_GUN is firing, for
	/// single-shot weapons, and when no shot has been used (curentShoots 0). Otherwise it empties
	/// the Circle's patrons and starts the reload.
	/// </summary>
	public void OnReloadManual(){
		if(isReloading) return;
		if(!isReady) return;
		if(isFiring){
			if(gunTypeEnum == GunType.PULEMET || gunTypeEnum == GunType.LIGHT_GUN) return;
		}
		if(props.maxShoots == 1 || curentShoots==0) return;
        PlayReloadSound(reloadAudio);
        WeaponRoller.currectCircle.GetComponent<Circle>().patrons = 0;
        StartCirleReload();
		mainAnimation.Play("reload");
		
		isReloading = true;
		isReady = false;
		isFiring = false;
	}
	public void OnReload(){
		// && binds tighter than ||, so this reads: single-shot, or multi-shot with every shot
		// used. A negative maxShoots never reloads here.
		if(props.maxShoots == 1 || props.maxShoots > 1 && curentShoots == props.maxShoots){
			StopFire();
            PlayReloadSound(reloadAudio);
			StartCirleReload();
			mainAnimation.Play("reload");

			
			isReloading = true;
			isReady = false;
			isFiring = false;
		}

	}
    AudioSource shotAudioSource;
    AudioSource reloadAudioSource;
	
    void Fire ()
    {
        if (isFiring)
        {
            // A negative maxShoots means an unlimited clip.
            if (isReady && (curentShoots < props.maxShoots || props.maxShoots < 0))
            {
                // The pulse time is clamped to 0.1–0.2 s: fireDelayTime 0.05 gives 0.1 and 0.5
                // gives 0.2. The first half shrinks the sight to 0.8 and the delayed second tween
                // grows it back.
                float delay = Mathf.Min(scaleTimeOut, props.fireDelayTime);
                delay = Mathf.Max(delay, 0.1f);

                iTween.ScaleTo(rearSight.gameObject, iTween.Hash("x", v3OldScale.x * scaleValue, "y", v3OldScale.y * scaleValue, "time", delay / 2, "easytype", iTween.EaseType.linear));
                iTween.ScaleTo(rearSight.gameObject, iTween.Hash("x", v3OldScale.x, "y", v3OldScale.y, "time", delay / 2, "easytype", iTween.EaseType.linear, "delay", delay / 2));
                mainAnimation.Play("fire");
                // With fireDelayTime 0, isReady stays true and non-stop weapons do not schedule
                // another Fire.
                if (props.fireDelayTime > 0)
                {
                    if (props.isNonStopFire)
                    {
                        isReady = false;
                        // isReady is set back 0.01 s before the repeated Fire, so that call passes
                        // the isReady check.
                        Invoke("makeItWorking", props.fireDelayTime - .01f);
                        Invoke("Fire", props.fireDelayTime);
                    }
                    else
                    {
                        isReady = false;
                        Invoke("makeItWorking", props.fireDelayTime);
                    }
                }
            }
            else
            {
                // Reached when the clip is spent or the gun is not ready; OnReload itself checks
                // whether a reload applies.
                if (!isReloading)
                {
                    OnReload();
                }
            }
        }
    }

	/// <summary>
	/// Single-shot weapons empty the Circle and unlimited (-1) leave it untouched. Any other count
	/// removes one patron, while curentShoots still grows in every case.
	/// </summary>
	public void OnCircleFire(){
		curentShoots ++;
		if(props.maxShoots == 1){
			WeaponRoller.currectCircle.GetComponent<Circle>().SetPatrons(0);
		}else if(props.maxShoots == -1){
			return;
		}else{
			WeaponRoller.currectCircle.GetComponent<Circle>().IncreasePatronsBy(-1);
		}
	}
	private void makeItWorking(){
		isReady = true;
	}
	/// <summary>
	/// Stores the rear-sight position in the static fireVect that Bang reads. With a WeaponBang
	/// component, non-stop weapons skip OnReload here, and Bang's result is passed on to
	/// WeaponBang.Bang.
	/// </summary>
	public void OnFire(){
		fireVect = rearSight.position;
		WeaponBang bng = GetComponent<WeaponBang>();
		if(bng!=null){
            if (!props.isNonStopFire) {
                OnReload();
            }
			shootedTargetProps = Bang ();
			GetComponent<WeaponBang>().Bang(rearSight.position,shootedTargetProps);
		}else{
			Bang ();
		}
	}
	/// <summary>
	/// Same flow as OnFire, but the hit result goes to WeaponBangResource.
	/// </summary>
	private void GranateBang(){
		fireVect = rearSight.position;

		shootedTargetProps = Bang ();

		GetComponent<WeaponBangResource>().Bang(fireVect, shootedTargetProps);
	}
	GunTargetProps shootedTargetProps;

	private	bool isPilesos(){
		return 	(	gunTypeEnum == GunType.PILESOS_1 || 
					gunTypeEnum == GunType.PILESOS_2 ||
					gunTypeEnum == GunType.PILESOS_3 ||
					gunTypeEnum == GunType.PILESOS_4 ||
					gunTypeEnum == GunType.PILESOS_5	);
	}
	/// <summary>
	/// Mini-game scenes each route the shot to their own handler, most of them after a bonus check.
	/// Elsewhere all three checks run, and the result takes the angry check first, then the bonus
	/// check, then the flying check. PILESOS weapons pass false as the bonus check's last argument.
	/// </summary>
	private GunTargetProps Bang(){
		GunTargetProps props1 = null;
		GunTargetProps props2 = null;
		GunTargetProps props3 = null;
		GunTargetProps props4 = null;	

		if(Config.currentLevel == Config.SCENE_LEVEL_FERM_MINI_02){
			BonusDuplicator.checkFire(fireVect,this.props.targetSizeScale,this.props.power,true);

			return mini_DuckDublicator.checkDuckFor( fireVect, this.props.power);
		}
		if(Config.currentLevel == Config.SCENE_LEVEL_FERM_MINI_01){			
			BonusDuplicator.checkFire(fireVect,this.props.targetSizeScale,this.props.power,true);
			
			return mini_itemDublicator.checkDuckFor (fireVect, this.props.power);
		}
		if(Config.currentLevel == Config.SCENE_LEVEL_FERM_MINI_03){
			BonusDuplicator.checkFire(fireVect,this.props.targetSizeScale,this.props.power,true);
			
			return ZikZak_Dublicator.checkDuckFor(fireVect, this.props.power);
		}
		if(Config.currentLevel == Config.SCENE_LEVEL_WINTER_MINI_01){
			BonusDuplicator.checkFire(fireVect,this.props.targetSizeScale,this.props.power,true);
			
			return GameObject.Find("Main").GetComponent<winterBL05_main>().OnGunFire(fireVect,props);
		}
		if(Config.currentLevel == Config.SCENE_LEVEL_WINTER_MINI_02){
			 GameObject.Find("Main").GetComponent<winterBL05_main>().OnGunFire(fireVect,props);
		}
		if(Config.currentLevel == Config.SCENE_LEVEL_SPACE_MINI_02){
			return GameObject.Find("Main").GetComponent<spaceBL10_main>().GunFireEvent(fireVect,props);
		}
		if(	Config.currentLevel == Config.SCENE_LEVEL_SPACE_MINI_03){
			return GameObject.Find("Main").GetComponent<winterBL05_main>().OnGunFire(fireVect,props);
		}


		props2 = FlyingDuplicator.checkDuckFor(fireVect, this.props.power, this.props.targetSizeScale,this.props.isForOneTarget, true, this.props.gunPrefab);
		props3 = AngryDuplicator.checkDuckFor(fireVect,this.props.gunPrefab,this.props);



		props4 = BonusDuplicator.checkFire(fireVect,this.props.targetSizeScale,this.props.power, !isPilesos());
		props1 = props3!=(null) ? props3 : props4!=null ? props4 : props2!=null ? props2 : null;

		return props1;
	}

	/// <summary>
	/// Refills the Circle display and makes the gun ready to fire again.
	/// </summary>
	public void OnReloaded(){
		WeaponRoller.currectCircle.GetComponent<Circle>().SetFullCircle();
		
		curentShoots =0;
		isReady =true;
		isReloading=false;
	}

    ///sound


    private void PlayShootSound(AudioClip _clip, bool isLoop = false)
    {
        // The AudioSource is added on first use and reused by later shots.
        if (!Config.soundsIsOn || _clip == null)
            return;

        if (shotAudioSource == null)
        {
            shotAudioSource = gameObject.AddComponent<AudioSource>();
        }

        shotAudioSource.clip = null;
        shotAudioSource.playOnAwake = false;
        shotAudioSource.loop = isLoop;
        shotAudioSource.volume = 1;
        shotAudioSource.clip = _clip;

        shotAudioSource.Play();

		startPlayngTime = Time.time;
    }


	private void StopShootSound(bool stopSound = false){
		if(shotAudioSource!=null){
			shotAudioSource.loop = false;
			if(stopSound){
				// Stops at once if the clip has played longer than 0.2 s; otherwise it stops after
				// fireDelayTime via a coroutine.
				if(Time.time - startPlayngTime > scaleTimeOut){
					shotAudioSource.Stop();

				}else{
					StartCoroutine(StopSoundWithDelay(props.fireDelayTime));
				}
			}
		}
	}
	private IEnumerator StopSoundWithDelay(float delay){
		yield return new WaitForSeconds(delay);
		shotAudioSource.Stop();
	}
	

	
	/// <summary>
	/// A separate AudioSource, so starting a reload clip does not replace the shot clip.
	/// </summary>
	private void PlayReloadSound(AudioClip _clip)
	{
		if (!Config.soundsIsOn || _clip == null)
			return;
		
		if (reloadAudioSource == null)
		{
			reloadAudioSource = gameObject.AddComponent<AudioSource>();
		}
		
		reloadAudioSource.clip = null;
		reloadAudioSource.playOnAwake = false;
		reloadAudioSource.loop = false;
		reloadAudioSource.volume = 1;
		reloadAudioSource.clip = _clip;
		
		reloadAudioSource.Play();
	}
	
}
