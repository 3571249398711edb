/*
 * Shows a labeled counter as a row of items in which the first currentValue items are active. Each
 * ProcessClick sets the value or advances it, and a value past items.Length wraps back to
 * minValue.
 */
using UnityEngine;

public class TopPanelAdditionalControls : MonoBehaviour {
	public int minValue;
	public int currentValue = -1;
	public MapString textObj;
	public GameObject[] items;
	public string keyName;
	
	// Use this for initialization
	private void Start () {
		if (keyName == null || keyName == string.Empty || textObj == null || items == null) {
			if (Config.isShowDebugMessages) {
				Debug.LogError("TopPanel additional control not initialazed");
				Debug.Break();
			}
			return;
		}
		// -1 means no value was set in the inspector, so the count starts at minValue.
		if (currentValue == -1) {
			currentValue = minValue;
		}
		this.SetCount(currentValue);
		textObj.text = Localization.GetText(keyName);
	}
	
	public int ProcessClick(int newValue = -1) {
		if (newValue != -1) {
			this.currentValue = newValue;
		} else {
			this.currentValue++;
		}
		// For example, with three items and minValue 0, clicks go 1, 2, 3, then 0.
		if (currentValue > this.items.Length) {
			currentValue = minValue;
		}
		SetCount(currentValue);
		return currentValue;
	}
	
	private void SetCount(int _count) {
		if (!this.gameObject.activeSelf) {
			return;
		}
		for (int i = 0; i < this.items.Length; i++) {
			this.items[i].SetActive((i+1<=_count?true:false));
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
