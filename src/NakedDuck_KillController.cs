/*
 * Drives a hit duck's fall to a landing point and its final burst. Init runs once, from Start or
 * from the first OnStartFalling. It aligns the sprite offset with the parent's, asks
 * BonusDuplicator for a landing point and target scale, and plays the fall sound. OnStartFalling
 * tweens position and scale with iTween, which then calls OnSetEndAnimation; OnFinalBang ends with
 * a bang or a bonus and destroys the object.
 */
using UnityEngine;

public class NakedDuck_KillController : NakedDuck_Parent {
	
	/// <summary>
	/// Offset fly the naked duck.
	/// </summary>
	public float fallingPositionOffsetX = 0f;
	


	public float fallingSpeed = 650f;

	/// <summary>
	/// Waypoint factors for a shaped fall. The first and last entries become the start and landing
	/// points; middle ones scale the sideways offset and the drop height.
	/// </summary>
	public Vector2[] traectoryKoef;
	public iTween.EaseType easeType;

	private Vector4 fallingPosition;
	private Vector3 fallingScale;
	
	private bool isInit = false;
	private float direction = -1f;
	private float localscale ;
	private Vector2 globalOffset;

	
	




	/// <summary>
	/// Gets the offset.
	/// </summary>
	/// <returns>The offset.</returns>
	private Vector2 GetSpriteOffset(){
	

		// Gives the offset from the untrimmed frame centre to the trimmed rect centre of the
		// current frame: a 100 by 80 frame trimmed to a rect centred at (40, 50) gives (10, -10).
		exSpriteAnimState curState = this.parentAnimation.GetCurrentAnimation();
		exSpriteAnimClip clip = curState.clip;
		int index = this.parentAnimation.GetCurFrameIndex();
		int elIndex = clip.frameInfos[index].index;
		exAtlas atlas = this.parentAnimation.GetCurFrameInfo().atlas;
		Rect rc = atlas.elements[elIndex].trimRect;
		
		float height = atlas.elements[elIndex].originalHeight;
		float width = atlas.elements[elIndex].originalWidth;

		return new Vector2 (width / 2 - rc.center.x, height / 2 - rc.center.y);

	}	


	private void Init() {

	

		// Start and OnStartFalling both call Init, so this flag limits the sound and the landing
		// lookup to one run.
		if( isInit){
			return;
		}
		bgMusicController.instance.PlayRandomizeEffect(AudioEffect2_.effect2_duckFail);
		
		// This offset is also given to every bang created later, so they line up with this sprite.
		globalOffset = parentOffset- GetSpriteOffset();
		
	
		Vector3 localScale = this.transform.localScale;
		
		localscale = localScale.x * 0.81f;
		
		exSprite sprite = gameObject.GetComponent<exSprite> ();
		((exPlane)sprite).offset = globalOffset;

		// The lookup point is shifted by fallingPositionOffsetX times 0.81 of the x scale in the
		// negative direction. The returned w becomes the target scale, mirrored when the x scale
		// is negative.
		fallingPosition = BonusDuplicator.GetPointForCarcass (new Vector3 (this.transform.position.x + fallingPositionOffsetX * localscale * direction, 
		                                                                    this.transform.position.y,
		                                                                    this.transform.position.z));
	
		fallingScale = Vector3.one * fallingPosition.w;
	
		if (gameObject.transform.localScale.x < 0) {
			fallingScale = new Vector3 (-1.0f * fallingScale.x, fallingScale.y, fallingScale.z);
		}
		isInit = true;
	}

	void Start () {
		Init ();
	}

	private void CreateBang(GameObject[] prefab) {
		if (prefab.Length == 0) {
			return;
		}

		foreach (GameObject bang in prefab) {
			var bangGo = Instantiate(bang) as GameObject;
			// Bangs sit 0.1 lower on z and reuse the scale and offset.
			bangGo.transform.position =  new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f);
			bangGo.transform.localScale = transform.localScale;
			exSprite bangSprite = bangGo.GetComponent<exSprite>();
			((exPlane)bangSprite).offset = globalOffset;
		}
	}
	
	void OnStartFalling() {
		Init ();
		
		// A zero landing point skips the fall: the final bang plays and the object is destroyed at
		// once.
		if(fallingPosition == Vector4.zero){
			CreateBang(finalBangPrefab);
			OnDuckDestroy();
			return;
		}
		
		float tPos = transform.position.y - fallingPosition.y;
		// Fall time is the square root of drop over fallingSpeed: a drop of 650 at the default
		// speed takes 1 s, and 2600 takes 2 s.
		float time  = (Mathf.Sqrt( tPos / fallingSpeed));
		
		
		
			if (traectoryKoef.Length == 0){

			
				iTween.MoveTo(gameObject, iTween.Hash(
					"x",fallingPosition.x, "y",fallingPosition.y, "easetype",easeType, "time",time, "oncomplete","OnSetEndAnimation", "oncompletetarget" , gameObject));
			
				iTween.ScaleTo(gameObject,iTween.Hash("x", fallingScale.x, "y", fallingScale.y, "easetype",iTween.EaseType.easeInQuint, "time",time));
			}	else {
			
				
				// Middle waypoints are shifted from the current position by koef.x times the
				// sideways landing offset and koef.y times the drop, scaled by the absolute
				// reduced x scale.
				Vector3[] tTrajectory = new Vector3[traectoryKoef.Length];
				
				
				for (int i = 0; i < traectoryKoef.Length; i++) {

					if (i == 0) {
						tTrajectory[i] = transform.position;
					} else if (i == traectoryKoef.Length - 1) {
						tTrajectory[i] = fallingPosition;
					} else {
						tTrajectory[i] = new Vector3 (transform.position.x + fallingPositionOffsetX * localscale * direction * traectoryKoef[i].x, 
						                              transform.position.y + traectoryKoef[i].y * tPos * Mathf.Abs(localscale), 
						                              transform.position.z);
					}
				}
				
				iTween.MoveTo(gameObject, iTween.Hash("path" , tTrajectory, "easetype" ,easeType , "time", time, "oncomplete","OnSetEndAnimation", "oncompletetarget" , gameObject));
				iTween.ScaleTo(gameObject,iTween.Hash("easetype", iTween.EaseType.easeInQuint, "time", time, "x",fallingScale.x, "y",fallingScale.y));
			}
	}
	
	void OnFirstBang() {
		CreateBang(firstBangPrefab);
	}
	
	void OnDuckDestroy() {
		Destroy(gameObject);

	}
	
	void OnFinalBang() {
		// Stops running tweens before the object is destroyed.
		iTween.Stop(gameObject);
		
		float baseDelay = 0;
		
		if (!isNeedCreateBonus) {
			CreateBang(finalBangPrefab);
		} else {
			BonusCreator();
			baseDelay = 0.15f;
		}
		
		OnDuckDestroy();
	}
	
	void OnSetEndAnimation(){
		GetComponent<exSpriteAnimation> ().Play (endAnimations);
		// Snaps z to the landing depth once the move ends.
		transform.position = new Vector3 (transform.position.x, transform.position.y, fallingPosition.z);
	}
}
