/*
 * Spawns duck prefabs at fixed points on a timer and resolves taps against the ducks it spawned.
 * Start collects spawn points from the children of up to three containers, and Init or StartAll
 * must run before Update spawns anything. Each interval, Update takes the next AngryDuckProperties
 * entry in turn and addDuck places its prefab at the point nearest the camera on the x axis.
 * Spawned ducks go into a static list that the static checkDuckFor scans to apply damage, score
 * kills and destroy them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One entry in the spawn rotation: the prefab to copy, whether it uses the first-layer points, and
/// whether its turn spawns anything.
/// </summary>
public class AngryDuckProperties
{
	public GameObject duck;
	public bool isOnFirstLayer;
	public bool enabled = true;
}

public class AngryDuplicator : MonoBehaviour
{

	public GameObject bangPrefab;

	public float interval = 5;

	public AngryDuckProperties[] droppingDucks;

	/// <summary>
	/// Static so checkDuckFor can reach it without an instance; Start replaces it with an empty
	/// list.
	/// </summary>
	public static List<GameObject> _angryDucksInGame;

	public GameObject pointsConteiner;
	public GameObject pointsConteineFirstLayer;

	public GameObject pointsConteinerGround;

	/// <summary>
	/// Spawn points taken from the containers' descendants; the ground array stays null when no
	/// ground container is set.
	/// </summary>
	Transform[] pointsTrs;
	Transform[] pointsTrsFirstLayer;
	Transform[] pointsTrsGround;

	Transform camTr;

	/// <summary>
	/// Seconds since the last spawn; addCount only grows and picks the rotation entry by modulo.
	/// </summary>
	float lastTime;
	int addCount;


	public static GameObject _bangPrefab;

	public static GameObject _angryPrefab;

	bool isInitialised;
	
	/// <summary>
	/// Spawning is armed only if this component is enabled at the time of the call.
	/// </summary>
	public void Init()
	{
		if (enabled) isInitialised = true;
	}

	
	void Start()
	{
		SmallGrabber.grabberCounter = 0;
		SmallGrabber.grabberIsNotKilled = true;
		_angryDucksInGame = new List<GameObject>();
		camTr = Camera.main.transform;

		_bangPrefab = bangPrefab;

		pointsTrs = GetTransforms(pointsConteiner);
		pointsTrsFirstLayer = GetTransforms(pointsConteineFirstLayer);

		if (pointsConteinerGround == null)
		{
			pointsTrsFirstLayer = GetTransforms(pointsConteineFirstLayer);
		}
		else
		{
			pointsTrsGround = GetTransforms(pointsConteinerGround);
		}
	}

	void OnDestroy()
	{
		StopAll(true);
	}

	void Update()
	{
		if(!isInitialised) return;

		lastTime += Time.deltaTime;

		if(lastTime < interval) return;

		// With three entries, addCount 0, 1, 2, 3 picks entries 0, 1, 2, 0.
		AngryDuckProperties angryConfig = droppingDucks[(addCount++) % droppingDucks.Length];
		
		// Returning before lastTime is reset means the next frame moves straight on to the
		// following entry.
		if(!angryConfig.enabled) return;

		addDuck(angryConfig);
			
		lastTime = 0f;
	}

	/// <summary>
	/// Halts spawning and destroys every duck in the shared list; OnDestroy calls it so ducks do
	/// not outlive the spawner.
	/// </summary>
	public void StopAll(bool destroy = false)
	{
		isInitialised = false;

		if (_angryDucksInGame != null && _angryDucksInGame.Count > 0)
		{
			for (int  i = 0; i < _angryDucksInGame.Count; i++ )
			{
				Object.Destroy(_angryDucksInGame[i]);
			}
		}
	}

	public void StartAll()
	{
		isInitialised = true;

		if (_angryDucksInGame != null && _angryDucksInGame.Count > 0)
		{
			for (int i = 0; i < _angryDucksInGame.Count; i++)
			{
			}
		}
	}

	void addDuck(AngryDuckProperties angryConfig)
	{
		Transform pointTransform = GetNearestPoint(angryConfig.isOnFirstLayer);

		if (pointTransform != null)
		{
			// The PrefabPath on the copy records its source prefab, which checkDuckFor later
			// reports on a kill.
			GameObject angry = Instantiate(angryConfig.duck) as GameObject;
			PrefabPath prefPath = angry.GetComponent<PrefabPath>();
			prefPath.prefab = angryConfig.duck;
			// The duck sits at the point's origin and takes the point's local scale.
			angry.transform.parent = pointTransform;
			angry.transform.localPosition = new Vector3(0, 0, 0);
			angry.transform.localScale = new Vector3(pointTransform.transform.localScale.x,
													  pointTransform.transform.localScale.y,
													  pointTransform.transform.localScale.z);
			_angryDucksInGame.Add(angry);
			prefPath.prefab = angryConfig.duck;
		}
	}

	/// <summary>
	/// Finds the first listed duck within the tap radius of vec and subtracts the weapon's power
	/// from its life. A survivor starts hiding and null is returned. A kill awards a bonus and
	/// score, reports the kill, spawns the death effect, plays a sound and destroys the duck. Null
	/// is also returned when nothing is hit.
	/// </summary>
	public static GunTargetProps checkDuckFor(Vector2 vec, GameObject weaponPrefab = null, GunProperties props = null)
	{
		GunTargetProps result = null;

		if(_angryDucksInGame == null) return result;

		float droneRadius = 1;
		float hitPower = 1;

		if(props != null)
		{
			droneRadius = props.targetSizeScale;
			hitPower = props.power;
		}

		for (int  i=0; i<  _angryDucksInGame.Count; i++)
		{
			GameObject go = _angryDucksInGame[i];
			
			// The base radius is scaled by targetSizeScale: a scale of 2 gives 300.
			float tapRadius = 150;
			
			if (GeomertyController.CheckBirdTap(go, vec, tapRadius * droneRadius))
			{
				AngryDuck angryScr = go.GetComponent<AngryDuck>();
                angryScr.life -= hitPower;

				// With life 3 and power 1, life drops to 2 and the duck only hides.
				if (angryScr.life > 0)
				{
					angryScr.StartHideManual();
					
					return result;
				}
				
				BonusDuplicator.giveBonusForKill(go.gameObject);
				
				TopPanel.addScore(go.GetComponent<AngryDuck>().score);
				
				GameCompleteController.DuckKilled(go.GetComponent<PrefabPath>().prefab, weaponPrefab, false);
				
				if (Gun.deathANGRPrefab != null)
				{
					GameObject startNew = Instantiate(Gun.deathANGRPrefab) as GameObject;
					startNew.transform.position = go.transform.position;
				
					// Grabber ducks have their death effect shifted 250 units left.
					if (go.GetComponent<AngryDuck>().isGrabber) startNew.transform.position += new Vector3(-250, 0, 0);
				
					startNew.transform.localScale = go.transform.localScale;
				}			
			
				result = new GunTargetProps(2, go.transform.position.z);
				
				Destroy(go);
				
				bgMusicController.instance.PlayRandomizeEffect(AudioEffect2_.effect2_duckDeath);
				
				return result;
			}
		}

		return result;
	}
	
	/// <summary>
	/// Picks the point set, then returns the point whose x is closest to the camera's x.
	/// Non-first-layer ducks use the ground points half the time when any exist.
	/// </summary>
	Transform GetNearestPoint(bool isFirstLayer = false)
	{
		Transform[] pTrs;

		if (isFirstLayer)
		{
			pTrs = pointsTrsFirstLayer;
		}
		else if ((Random.value < 0.5) && (pointsTrsGround != null) && (pointsTrsGround.Length > 0))
		{
			pTrs = pointsTrsGround;
		}
		else
		{
			pTrs = pointsTrs;
		}

		// The chosen array must hold at least one point.
		float minDist = Mathf.Abs(pTrs[0].position.x - camTr.position.x);
		Transform nearestPoint = pTrs[0];

		foreach (Transform f in pTrs)
		{
			float dist = Mathf.Abs(f.position.x - camTr.position.x);

			if (dist < minDist)
			{
				minDist = dist;
				nearestPoint = f;
			}
		}

		return nearestPoint;
	}

	/// <summary>
	/// Returns every descendant Transform, not just direct children, minus the container itself; a
	/// null container yields null.
	/// </summary>
	Transform[] GetTransforms(GameObject _pointsConteiner)
	{
		if (_pointsConteiner != null)
		{
			List<Component> list = new List<Component>(_pointsConteiner.GetComponentsInChildren(typeof(Transform)));

			List<Transform> tranforms = list.ConvertAll(delegate(Component c) { return (Transform)c; });

			tranforms.Remove(_pointsConteiner.transform);

			return tranforms.ToArray();
		}

		return null;
	}
}
