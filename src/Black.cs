/*
 * Fades this object's white-tinted material to a given alpha, at once when time is zero and
 * otherwise as an iTween over time.
 */
using UnityEngine;

public class Black : MonoBehaviour {
	
	void Start () {
		renderer.enabled = true;
	}
	
	void Update () {
		
	}

	public void SetAlpha(float val, float time = 0.35f) {
		if (time == 0) {
			renderer.material.color = new Color(1, 1, 1, val);
			return;
		}
		iTween.ColorTo(this.gameObject, new Color(1, 1, 1, val), time);
	}
}
