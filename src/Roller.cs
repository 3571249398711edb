/*
 * Lays icons out on an ellipse whose x radius is 1.3 times radius, spacing them 1/count of a turn
 * apart and rotating the whole ring by an angle value. Roll clamps that angle, roolToIndex and
 * setWeapon move to an index, and ScaleIcons picks centerWeapon as the icon nearest the selection
 * axis. Subclasses supply icons and count.
 */
using UnityEngine;
using System.Collections.Generic;


public class Roller : MonoBehaviour {
	
	protected float oldSortVal = 0f;
	protected int centerWeapon = 0;
	protected float count;
	protected int maxCells = 12;	
	protected float radius = 175;
	protected float rollingenSitivity = 0.0016f;
	protected List<RullerIconProperies> icons;
	protected bool isVertical = true;
	private float curWeaponAngle = 1;

	[HideInInspector]
	public bool isLocked;

	private bool isTweening ;

	public void Roll(float step){			
		curWeaponAngle += step*rollingenSitivity;
		// The angle stays between 1-(n-1)/count and 1: with count 12 and 5 icons that is 0.667 to
		// 1.
		if(curWeaponAngle<1-(icons.Count-1)/count){
			curWeaponAngle =1-(icons.Count-1)/count;
		}

		if(curWeaponAngle>1){
			curWeaponAngle = 1;
		}
		
		
		Sort(curWeaponAngle);
	}
	
	protected void Sort(float val){

		if(icons.Count==0){
			return;
		}
		if(centerWeapon>= icons.Count){
			centerWeapon = icons.Count-1;
		}
		for(int i=0; i<icons.Count;i++){
			float ind = i;
			
			float angle = ind / count;	
			
			// A 0.5 turn offset puts the selection point on the left for vertical rollers, and
			// 0.25 puts it at the top. With val 1, icon 0 gives cos(3π) = -1, so x = -227.5 and y
			// = 0 at radius 175.
			var x = Mathf.Cos( (val+angle+ (isVertical? 0.5f:0.25f))*2*Mathf.PI);
			var y = Mathf.Sin( (val+angle+ (isVertical? 0.5f:0.25f))*2*Mathf.PI);

			x = x * (radius*1.3f);
			y = y * (radius);

			icons[i].icon.transform.localScale = new Vector3(0.75f,0.75f,0.75f);
			if(isTweening){

				iTween.MoveTo(icons[i].icon,iTween.Hash("x",x,"y",y,"z",0,"time",0.25,"islocal",true,"oncomplete","TweeningFinised","oncompletetarget",this.gameObject));
			}else{
				icons[i].icon.transform.localPosition =  new Vector3(x,y,0);
			}
		}
		
		oldSortVal = val;
		if(!isTweening){
			ScaleIcons();
		}
		
	}
	private void TweeningFinised(){
		isTweening = false;
		ScaleIcons();
	}
	private void ScaleIcons(){
		// Vertical: among icons left of centre it picks the one with the smallest |y|. Horizontal:
		// among icons above centre, the one with the smallest |x|.
		if(icons.Count>0 && centerWeapon>= icons.Count){
			centerWeapon = icons.Count-1;
		}
		if(centerWeapon<0){
			centerWeapon = 0;
		}
		for(int i=0; i<icons.Count;i++){
			if(isVertical){
				if(icons[i].icon.transform.localPosition.x<0){
					if(Mathf.Abs(icons[i].icon.transform.localPosition.y)<Mathf.Abs(icons[centerWeapon].icon.transform.localPosition.y)){
						centerWeapon = i;
					}
				}
			}else{
				if(icons[i].icon.transform.localPosition.y>0){
					if(Mathf.Abs(icons[i].icon.transform.localPosition.x)<Mathf.Abs(icons[centerWeapon].icon.transform.localPosition.x)){
						centerWeapon = i;
					}
				}
			}
		}
	}
	
	public void roolToIndex(int index,float time = 1){
		isTweening = true;
		// Example: index 3 and count 12 give 0.75, so icon 3 lands at the selection point.
		float value = 1-index/count;
		Sort(value);
		curWeaponAngle = value;
	}
	
	
	protected void setWeapon(float ind){
		// ValueTo calls Sort with each interpolated angle, so the ring animates with back easing
		// over 2 s.
		iTween.ValueTo(gameObject,iTween.Hash("from",curWeaponAngle,"to",ind,"easetype",iTween.EaseType.easeInOutBack,"time",2,"onupdatetarget",this.gameObject,"onupdate","Sort", "oncompletetarget",this.gameObject ,"oncomplete","SetWeapon" ));
		curWeaponAngle = ind;
	}
}
