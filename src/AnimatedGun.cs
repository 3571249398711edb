/*
 * Plays the gun's firing or the hand's reload animation and hands the rest to sibling components:
 * Fire launches a bullet, then the Gun component is told of the shot and reload after fixed
 * delays.
 */
using UnityEngine;

public class AnimatedGun : MonoBehaviour
{
    public GameObject GunPartcontroller;
    public GameObject hand;
    public GameObject gun;
    public GameObject bulletPrefab;
    // Use this for initialization
	// Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {	
	}
    public void Fire()
    {
        gun.animation.Play();
        GetComponent<BulletFromNormalPrefab>().Fire(GetComponent<Gun>().rearSight.transform.position, Camera.main.transform.position + new Vector3(GameFerma.cameraWight3d / 2f, -1f * (Config.HEIGHT) / 2f, 200));
        // Invoke finds OnFire by its name, so renaming that method stops Gun.OnFire and OnReload
        // from running.
        Invoke("OnFire", 0.25f);
    }

    public void Reload()
    {
        hand.animation.Play();
        Invoke("OnReloaded", 1f);
    }

    void OnReloaded()
    {
        GetComponent<Gun>().OnReloaded();
    }

    void OnFire()
    {
        GetComponent<Gun>().OnFire();
        GetComponent<Gun>().OnReload();
    }
}
