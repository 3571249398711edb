/*
 * Spawns a projectile from arrowPrefab at startPos and parents it under the current gun's rear
 * sight. Over `time` seconds it tweens the projectile to a quarter of its x scale and slides it to
 * targetPos in x and y. Shortly after the tween ends it destroys the projectile, and it also sets
 * AutoDestroy's liveTime when that component is present.
 */
using UnityEngine;

public class BulletFromNormalPrefab : MonoBehaviour {
    private GameObject bulet;
    public GameObject arrowPrefab;
    public float time = 0.2f;
    public void Fire(Vector3 targetPos, Vector3 startPos){
        bulet = Instantiate(arrowPrefab) as GameObject;
        if(bulet.GetComponent<AutoDestroy>()!=null){
            bulet.GetComponent<AutoDestroy>().liveTime = time;
        }else{
            Debug.LogWarning("Not found AutoDestroy at bullet.");
        }
        float scale = bulet.transform.localScale.x*0.25f;
        bulet.transform.position=startPos;
        bulet.GetComponent<CounteinerWithOneChildren>().child.transform.rotation = GunController._curentGun.transform.rotation;
        bulet.transform.parent = GunController._curentGun.GetComponent<Gun>().rearSight.transform;

        iTween.ScaleTo(bulet, iTween.Hash("x", scale, "y", scale, "z", scale,"time",time, "easetype", iTween.EaseType.easeOutCubic)); 
        // The move is relative: target minus current position, so start x 100 and target x 400
        // gives a move of 300; z is left unchanged.
        iTween.MoveBy(bulet, iTween.Hash("x", - bulet.transform.position.x+targetPos.x, "y", - bulet.transform.position.y+targetPos.y, "z",0,"time",time, "easetype", iTween.EaseType.easeOutCubic));

        Invoke("DestroyBullet", time+0.01f);
    }
    private void DestroyBullet(){
        Destroy(bulet);
    }
    public BulletFromNormalPrefab () {}
}
