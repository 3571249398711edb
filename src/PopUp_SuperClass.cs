/*
 * Base for popups: holds the dark-plane prefab and a static shown flag, and raises a closed event
 * when destroyed.
 */
using System;
using UnityEngine;

public class PopUp_SuperClass : MonoBehaviour
{
    public	GameObject	blackPlane;

    protected bool      isActive = true;
    public  static      bool isPopUpDisplayedNow = false;

    public event Action<PopUp_SuperClass> doPopupWasClosedAction = delegate { };

    void OnDestroy()
    {
        doPopupWasClosedAction( this );
        isPopUpDisplayedNow = false;
    }
}
