/*
 * Shows progress as "cur/max" text and a bar scaled along x by cur/max, with cur capped at max;
 * e.g. 3 of 4 gives 0.75.
 */
using UnityEngine;

public class GrannyMenu_questProgress : MonoBehaviour {
	
	public exSpriteFont countText;
	
	public GameObject progressGO;
	
	public void SetProgres(int cur, int max)
	{		
		if(cur>max){
			cur=max;
		}
		countText.text = cur.ToString()+"/"+max.ToString();
		float scale = (100f*cur)/max/100;
		if(scale>1){scale=1;}
		progressGO.transform.localScale = new Vector3(scale,1,1);
	}
}
