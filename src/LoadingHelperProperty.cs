/*
 * Serializable entry whose num selects localized loading text; num 7 reads key
 * TUTORIAL_LOADING_07, since the format pads to two digits.
 */
using UnityEngine;
using System;

[Serializable]
public class LoadingHelperProperty
{
    public string name;
    public int num = 0;

    public string GetText()
    {
        return Localization.GetText(string.Format("TUTORIAL_LOADING_{0:00}", num));
    }
}
