/*
 * Keeps a text component's content in sync with the localized string for KEY. Start subscribes to
 * Localization.LangChangeHandler and applies the text at once. The handler writes to a MapString,
 * an exSpriteFont or both depending on textType, optionally in upper case, and OnDestroy
 * unsubscribes. Refresh lets other code reapply the text after changing KEY.
 */
using UnityEngine;

public class buttonLang : MonoBehaviour {
	public string KEY;//уникальный идентификатор сообщения (задается при создании пункта меню в инспекторе)

    public enum TEXTTYPE {
        none = 0,
        mapstringText,
        exspriteText

    }

	/// <summary>
	/// With none, the text goes to whichever of the two components exist; the other values restrict
	/// it to one component.
	/// </summary>
	public TEXTTYPE textType;
	public bool isToUpper;//переводить ли весь текст к верхнему регистру

	void Start(){
		// With a null or empty KEY, the component neither subscribes nor sets text at Start,
		// though Refresh still runs the handler.
		if(KEY!=null && KEY!=string.Empty)
		{
			Localization.LangChangeHandler+=LangChangeHandler;//слушаем событие смены языка
			LangChangeHandler();//сразу задаем текст
		}

	}

    void Update() {
    }


	//обновляем текст при смене языка
	void LangChangeHandler()
	{
        // A missing component is skipped silently, so a textType that does not match the attached
        // component leaves the text unchanged.
        if (textType == TEXTTYPE.none) {
            MapString mapString = gameObject.GetComponent<MapString>();
            if (mapString != null) {
                mapString.text = Localization.GetText(KEY);
                if (isToUpper) {
                    mapString.text = mapString.text.ToUpper();    
                }
            }

            exSpriteFont exsString = gameObject.GetComponent<exSpriteFont>();
            if (exsString != null) {
                exsString.text = Localization.GetText(KEY);
                if (isToUpper) {
                    exsString.text = exsString.text.ToUpper();
                }
            }
        } else if (textType == TEXTTYPE.mapstringText) {
            MapString mapString = gameObject.GetComponent<MapString>();
            if (mapString != null) {
                mapString.text = Localization.GetText(KEY);
                if (isToUpper) {
                    mapString.text = mapString.text.ToUpper();    
                }
            }
        } else if (textType == TEXTTYPE.exspriteText) {
            exSpriteFont exsString = gameObject.GetComponent<exSpriteFont>();
            if (exsString != null) {
                exsString.text = Localization.GetText(KEY);
                if (isToUpper) {
                    exsString.text = exsString.text.ToUpper();
                }
            }
        }   
	}

	void OnDestroy()
	{
		// Uses the same condition as Start, so the unsubscribe matches the subscription made
		// there.
		if(KEY!=null && KEY!=string.Empty)
		{
			Localization.LangChangeHandler-=LangChangeHandler;//удаляемся из списка
		}
	}

    /// <summary>
    /// Needed after KEY is changed at runtime, since the subscription reacts only to language
    /// changes.
    /// </summary>
    public void Refresh() {
        LangChangeHandler();
    }
}
