using UnityEngine;

public class PulemetFire : MonoBehaviour {
	private ParticleSystem particle;
	private float lastTime = 0f;
	private float defMaxSize = 11f;
	
	// Use this for initialization
	void Awake () {
		particle = GetComponent<ParticleSystem>();
		Invoke("DestroyMe", 1f);
	}
	
	// Update is called once per frame
	void Update () {
		lastTime += Time.deltaTime;
		// For the first 0.25 s the particle size is left alone; after that it follows the object's
		// x scale times 11.
		if(lastTime < 0.25f)
			return;
		
		particle.startSize = transform.localScale.x * defMaxSize;
	}
	
	void DestroyMe()
	{
		Destroy(gameObject);
	}
}
