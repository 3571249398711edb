/*
 * Periodically bumps the aim and the cabin together: after a wait it moves both up by 10 to 29
 * units at 200 units per second, then back down to where they began, then waits again. SetGameOver
 * and SetPause both set the same stop flag.
 */
using UnityEngine;

public class winterBL15_shake:MonoBehaviour {

    public GameObject goAim;
    public GameObject goCabine;

    private float shakeInterval = 1f;
    private float shakeTimer = 0f;
    private bool isShake = false;
    private float shakeDirection;
    private float shakeISpeed = 200f;
    private float shakeHeight;
    private float currentHeigh;
    private bool isGameOver = false;
    public void SetGameOver(){
        isGameOver = true;
    }
    public void SetPause(bool flag){
        isGameOver = flag;
    }

    void Start () {
    
    }
	
	void Update () {
        if (isGameOver){
            return;
        }
        if (!isShake){
            shakeTimer += Time.deltaTime;
            if (shakeInterval <= shakeTimer){
                isShake = true;
                shakeHeight = Random.Range(10, 30);
                currentHeigh = 0;
                shakeDirection = shakeISpeed;
                shakeTimer = 0;
                // Integer bounds exclude the maximum, so the next wait is 1 second.
                shakeInterval = Random.Range(1, 2);
            }
        }else{
            float moveToY = shakeDirection * Time.deltaTime;
            // A step that would pass the target is cut to the distance left, keeping its sign. At
            // 18 with a target of 20 and a step of 3.2, it moves 2 and lands at 20; going down
            // from 1.5 toward 0 with a step of -3.2, it moves -1.5.
            if((currentHeigh + moveToY > shakeHeight && shakeDirection > 0 )||(currentHeigh + moveToY < shakeHeight && shakeDirection < 0)){
                moveToY = Mathf.Abs(shakeHeight - currentHeigh);
                currentHeigh = shakeHeight;
                if (shakeDirection < 0){
                    moveToY *= -1;
                }
            }else{
                currentHeigh += moveToY;
            }
            // Reaching the peak reverses direction and sets the target to 0, while reaching 0
            // applies the last step and ends the bump.
            if (currentHeigh == shakeHeight){
                if (shakeHeight == 0){
                    goAim.transform.position = new Vector3(goAim.transform.position.x, goAim.transform.position.y + moveToY, goAim.transform.position.z);
                    goCabine.transform.position = new Vector3(goCabine.transform.position.x, goCabine.transform.position.y + moveToY, goCabine.transform.position.z);
                    isShake = false;
                    return;
                }else{
                    shakeDirection*=-1;
                    shakeHeight = 0;
                }
            }
            goAim.transform.position = new Vector3(goAim.transform.position.x, goAim.transform.position.y + moveToY, goAim.transform.position.z);
            goCabine.transform.position = new Vector3(goCabine.transform.position.x, goCabine.transform.position.y + moveToY, goCabine.transform.position.z);
        }
    }
}
