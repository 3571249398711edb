/*
 * Hides this helper in Start, then after startDelay seconds scales it in with a bounce and moves
 * objForMove along the named iTween path. When the move completes, or at once if objForMove is
 * unset, the helper shrinks and destroys itself. An empty path name leaves it visible and doing
 * nothing.
 */
using UnityEngine;
using ex2D;


public class HelpJoy : MonoBehaviour {

	private const float scaleDelay = 2.0f; 
	public GameObject objForMove;
	
	public float startDelay;
	public float timeForAction;
	public bool  moveToMainCam;
	
	public string pathForMove;
	// Use this for initialization
	void Start ( ) {
		
		// A zero duration from the inspector falls back to 8 seconds of travel along the path.
		if ( timeForAction == 0.0f ) {
			timeForAction = 8;	
		}
		if ( pathForMove == null || pathForMove == string.Empty ) {
			return;
		}
		if ( moveToMainCam ) {
			Vector3 pos = gameObject.transform.position;
			gameObject.transform.parent = Camera.main.transform;
			gameObject.transform.localPosition = pos;
		}
		gameObject.SetActive(false);
		Invoke(  "RealSrart", startDelay );
	}
	
	
	private void RealSrart() {
		if ( objForMove != null ) {
			gameObject.SetActive(true);
			gameObject.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
			iTween.ScaleTo(  gameObject, iTween.Hash ( "x", 1.0f, "y", 1.0f,
													   "time", 2.0f, 
													   "islocal", true,
													   "easetype", iTween.EaseType.easeInOutBounce) );
			
			Vector3[] path = iTweenPath.GetPath(pathForMove);
        	objForMove.transform.localPosition = path[0];
			// The 2.1-second delay lets the 2-second scale-in finish before the move starts.
			iTween.MoveTo ( objForMove,  iTween.Hash ( "path",    path ,
													  "delay",  2.1f,
													  "time",		timeForAction,
													  "islocal", 	true,
													  "easetype", 	iTween.EaseType.linear, 
													  "oncomplete", "EndHelper", "oncompletetarget", gameObject ) );
		} else {
			EndHelper();	
		}
	}
	
	// Update is called once per frame
	void Update ( ) {
		
	}
	
	private void EndHelper() {
		iTween.ScaleTo (  gameObject, new Vector3(0.0f,0.0f,0.0f), 1.0f );
		Destroy ( gameObject, 1.0f );

	}
}
