/*
 * Exit button for the winter level: a touch-up or the Escape key asks winter_bonus_level_01 to
 * exit home, unless its own flag or the level's static notProcessButtons blocks this.
 */
using UnityEngine;

public class winterExitButtonProcessing : touchableItem 
{
	public winter_bonus_level_01 mainScript;
	[HideInInspector]
	public bool bNeedProcessing;
	// Use this for initialization
	void Start () 
	{
		bNeedProcessing = true;
	}	
	
	protected override void touchUp()
    {
		if (!bNeedProcessing || winter_bonus_level_01.notProcessButtons)
			return;
		if(mainScript != null)
		{
			mainScript.Exit((int)WinterBonusLevelSelectedObject.BONUS_LEVEL_OBJECT_HOME);
		}
 	}

    protected override void Update()
    {
        base.Update();
        if(Input.GetKeyDown(KeyCode.Escape))
            touchUp();
    }
}
