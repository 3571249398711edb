/*
 * Radio button whose child named Selected renders only while the button is selected. SetVisible
 * hides the button and its mark together, and when the button is shown again the mark is restored
 * from the stored selection.
 */
using UnityEngine;

public class Settings_radiobuttons : MonoBehaviour
{
	private bool isSelected;

	public Settings_radiobuttons()
	{

	}

	public void SetSelected(bool flag)
	{
		GameObject selectedGO = gameObject.transform.FindChild ("Selected").gameObject;

		isSelected = flag;

		selectedGO.transform.renderer.enabled = flag & isSelected;
	}

	public void SetVisible(bool flag)
	{
		GameObject selectedGO = gameObject.transform.FindChild ("Selected").gameObject;

		gameObject.transform.renderer.enabled = flag;
		selectedGO.transform.renderer.enabled = flag & isSelected;
	}	

	private void Start()
	{

	}
	
	private void Update(){

	}
}
