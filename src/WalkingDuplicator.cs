/*
 * Spawns walking ducks on a timer and hit-tests taps against them. After each interval of unfrozen
 * time, it takes the next duck config in turn and a random path, instantiates both, and lets the
 * SplineController move the duck. The duck is destroyed when its spline ends. Spawned ducks are
 * kept in a static list that checkDuckFor scans and that each duck removes itself from when
 * destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class WalkingDuplicator : MonoBehaviour {


	public AngryDuckProperties[] ducksProps;
    public WalkingPathes[] pathesProps;
	public GameObject bangSprite;

	public static GameObject _bangSprite;

    public float interval = 5;
    private float lastTime = 0;

    private int addCount = 0;

	public static List<GameObject> _walkDucksInGame;

	void Awake () {
		_walkDucksInGame = new List<GameObject>();
	}

	void Start () {
		_bangSprite = bangSprite;
	}

	void Update () {
        if(!WalkingDuckScript.isFreezed) lastTime+=Time.deltaTime;
        if(lastTime<interval) return;

        // Configs are taken in turn whether or not they are enabled. A disabled one skips the
        // spawn but leaves the timer full, so the next frame tries the next config.
        var dTospawn = ducksProps[addCount++ % ducksProps.Length];
        // Rounding Random.value*(n-1) picks the end paths half as often as the inner ones. For
        // example, with 3 paths: index 0 below 0.25, index 1 up to 0.75, index 2 above.
        var pathTospawn = pathesProps[Mathf.RoundToInt(Random.value * (pathesProps.Length-1))];
		
		if (dTospawn.enabled) {
		    addDuck(dTospawn, pathTospawn);
            if (pathTospawn.startAnimAlso != null) {
                pathTospawn.startAnimAlso.GetComponent<exSpriteAnimation>().PlayDefault();
            }
            lastTime = 0;
		}
	}

    private void addDuck (AngryDuckProperties walkingConfig, WalkingPathes pathPops)
    {
        var d = Instantiate(walkingConfig.duck) as GameObject;
        var ds = d.GetComponent<WalkingDuckScript>();
        var p = Instantiate(pathPops.spline) as GameObject;
        ds.path = p;
        var sc = d.GetComponent("SplineController") as SplineController;
        sc.SplineRoot = p;
        sc.Duration = pathPops.duration;
        // Ending the spline destroys the duck, and its OnDestroy then removes its path and its
        // list entry.
        sc.onEndComplete =  new OnEndCallback(destroy);
        _walkDucksInGame.Add(d);
    }
    
    void destroy (SplineController splineController) {
        Destroy(splineController.gameObject);        
    }

    /// <summary>
    /// The hit box is 120 units wide, centred on the duck, and reaches 120 units up from its
    /// position. Every live duck inside it takes the tap, and the method always returns false.
    /// </summary>
    public static bool checkDuckFor (Vector2 vec, float firePower = 1) {
		if (_walkDucksInGame == null) return false;
        for (var i=0; i < _walkDucksInGame.Count; i++)
        {
            var d = _walkDucksInGame[i];
            var tr = d.transform;
			var ds = d.GetComponent("WalkingDuckScript") as WalkingDuckScript;
            var dd = 120.0f;
			if (ds.lifes > 0) {
	            if (vec.x > tr.position.x - dd/2) {                
	                if (vec.x < tr.position.x + dd/2) {
	                    if (vec.y < tr.position.y+dd) {
	                        if (vec.y > tr.position.y) {
	                            ds.tap(firePower);
	                        } else {}
	                    }
	                }
	            }
        	}
        }
        return false;
    }
}
