/*
 * Keeps one particle effect, created from particlePrefab on first StartFire, and moves it to the
 * fire point at z -400. When a target is given, its start size is set to 30 times the target
 * scale.
 */
using UnityEngine;

public class PulemetFerma : MonoBehaviour {

	public GameObject particlePrefab;
	private GameObject particles;

	void Start () {
	}
	private float lastTime;
	public void StartFire(Vector3 pos,GunTargetProps targetPops){
		if(particles==null && particlePrefab!=null){
			particles = (GameObject)Instantiate(particlePrefab);
		}
		if(particles!=null){
			// particles is created from particlePrefab on first use.
			particles.transform.position = new Vector3(pos.x,pos.y,-400);
			if(targetPops!=null){
				particles.particleSystem.startSize = 30*targetPops.scale;
				lastTime = 0;
			}
			particles.particleSystem.Play();
		}
	}
	public void StopFire(){

		if(particles!=null){

			particles.particleSystem.Stop();
		}
	}
	void Update () {
	}
}
