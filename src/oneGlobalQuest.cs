/*
 * Describes one achievement quest: what to kill, use or collect, three tiered targets and awards,
 * localized texts, and the running count. Instances come from XmlSerializer when saved progress
 * loads, or from GetInstance, which queries the definitions XML with XPath and builds the object
 * in ParceNode. The first document passed to GetInstance is kept statically for later calls that
 * pass none. IncreaseItemsCount and TakeAward move a quest through its levels and keep
 * Config.globalQuestsAwardsCount equal to the number of awards waiting.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using UnityEngine;
/// <summary>//Ачивка
/// </summary>
[System.Serializable]
public class OneGLobalQuest
{	
	//(тип квеста)
	public enum Type_
	{
        kill,							//На истребление
		use,
		collect,
	}



	
    //(тип награды)
	public enum AwardType_
	{
		coins,						//внутриигровая валюта
        unlock,
        give
	}

    //(тип бэкграунда)
	public enum BgType_
	{
		bonus,
        farm,
        winter,
        space,
        artifacts,  //артефакты
        robots,     //роботы
	}

	[System.NonSerialized]
	private const string notDailyFilter = " ( not(@daily) or @daily=\"false\" ) ";
	private const int maxGCachievmentValue = 100;

	/// <summary>
	/// True while a reached level's award is unclaimed; counting pauses until TakeAward clears it.
	/// </summary>
	public bool needTakeAward;

	//ачивка
	private OneGLobalQuest()
	{
		currLevel 		= 0;
		needTakeAward 	= false;
	}
	
	//id<-->имя варианты квестов. Элемент квеста
	public int id {get; set;}
    public Type_ type {get; set;}
    public string item {get; set;}
    
    /// <summary>
    /// Public fields and properties (XmlSerializer needs their public setters) are all written by
    /// XmlSerializer, which needs the private parameterless constructor.
    /// </summary>
    public string description_en = string.Empty;
    public string description_ru = string.Empty;
    public string description_ua = string.Empty;
    public string description_fr = string.Empty;
    public string description_de = string.Empty;
    public string description_sp = string.Empty;
    
    public string title_en = string.Empty;
    public string title_ru = string.Empty;
    public string title_ua = string.Empty;
    public string title_fr = string.Empty;
    public string title_de = string.Empty;
    public string title_sp = string.Empty;

    
    [System.NonSerialized]
    [XmlIgnore]
    public Texture2D photo;
    public BgType_ mainBg {get; set;}
    public BgType_ photoBg {get; set;}

    [XmlIgnore] 
    public string title {
    	get {
    		if ( Config.getCurrentLang() == "en" ) {
				return title_en	;
			} else if ( Config.getCurrentLang() == "ru" ) {
				return title_ru;
			} else if ( Config.getCurrentLang() == "ua" ) {
				return title_ua;
			} else if ( Config.getCurrentLang() == "fr" ) {
				return title_fr;
			} else if ( Config.getCurrentLang() == "de" ) {
				return title_de;
			} else if ( Config.getCurrentLang() == "sp" ) {
				return title_sp;
			}
			// Any other language code falls back to English; the description property works the
			// same way.
			return title_en;
		}
	} 
	
	 [XmlIgnore] 
	 public string description {
	 	get {
    		if ( Config.getCurrentLang() == "en" ) {
				return description_en;
			} else if ( Config.getCurrentLang() == "ru" ) {
				return description_ru	;
			} else if ( Config.getCurrentLang() == "ua" ) {
				return description_ua;
			} else if ( Config.getCurrentLang() == "fr" ) {
				return description_fr;
			} else if ( Config.getCurrentLang() == "de" ) {
				return description_de;
			} else if ( Config.getCurrentLang() == "sp" ) {
				return description_sp;
			}
			return description_en;
		}
	}  

	public int avaliableFrom {get; set;}

	/// <summary>
	/// Per-level targets at indexes 0 to 2 for levels 1 to 3; each is the amount beyond the
	/// previous level, because ChechForCompletition sums them.
	/// </summary>
	public int[] task {get; set;}
    public int[] award {get; set;}

    public AwardType_[] awardType {get; set;}
    public string[] awardItem {get; set;}
	
	public int itemCount {get; set;}
	/// <summary>
	/// Текущий уровень ачивки
	/// 0 - не выполненны
    /// 1 - освоена бронза
    /// 2 - получено серебро
    /// 3 - получено золото
	/// </summary>
    public int currLevel {get; set;}

    public string pictName {get; set;}
    
	/// <summary>
	/// Перевод строковых значений данных атрибутов в значения из перечислений.
	/// </summary>
	/// <param name="s">S.</param>
    private static Type_ string2Type_(string s)
    {
        // Unknown or empty strings map to kill; the two converters below likewise fall back to
        // coins and bonus.
        if (s == "kill") return Type_.kill;
        if (s == "use") return Type_.use;
        if (s == "collect") return Type_.collect;
        return Type_.kill;
    }

    private static AwardType_ string2AwardType_(string s)
    {
        if (s == "coins") return AwardType_.coins;
        if (s == "unlock") return AwardType_.unlock;
        if (s == "give") return AwardType_.give;
        return AwardType_.coins;
    }
    
    private static BgType_ string2Bgtype(string s)
    {
        if ( s == "bonus" ) return BgType_.bonus;
        if ( s == "farm" ) return BgType_.farm;
        if ( s == "winter" ) return BgType_.winter;
        if ( s == "space" ) return BgType_.space;
        if ( s == "artifacts" ) return BgType_.artifacts;
        if ( s == "robots" ) return BgType_.robots;
        return BgType_.bonus;
    }
    /// <summary>
    /// Shared by all instances and set once, by the first GetInstance call that passes a document.
    /// </summary>
    [System.NonSerialized]
    static private XPathDocument commonDoc = null;
	/// <summary>
	/// Получает экземпляр списка ачивок
	/// </summary>
	/// <returns>
	/// An object of type OneGLobalQuest.
	/// </returns>
	/// <param name='_id'>
	/// Id.
	/// </param>
	/// <param name='doc'>
	/// Document.
	/// </param>
    public static OneGLobalQuest GetInstance( int _id, XPathDocument doc = null)
    {
		// Only the first non-null document is stored; later ones serve their own call without
		// replacing it.
		if ( doc != null && commonDoc == null ) {
			commonDoc = doc;	
		}
		if ( doc == null ) {
			doc = commonDoc;
		}
		//запрос к xml-документу
		XPathNavigator xnav = doc.CreateNavigator();
		//node содержит набор ачивок
		XPathNodeIterator iterator = xnav.Select(
			string.Format("//quest[{0} and @id=\"{1}\"]",notDailyFilter, _id));
    	
    	try 
    	{
	    	// Returns on the first match and ignores any others; no match yields null.
	    	while (iterator.MoveNext()) 
	    	{
		    	return ParceNode(iterator);
	    	}
	    }
	    catch (Exception e)
	    {
			Config.Log (e.Message);
		}
		return null;
    }
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <param name="_type">Type.</param>
    /// <param name="_item">Item.</param>
    /// <param name="doc">Document.</param>
    public static OneGLobalQuest GetInstance( string _item , Type_ _type, XPathDocument doc = null)
    {
		if ( doc != null && commonDoc == null ) {
			commonDoc = doc;	
		}
		if ( doc == null ) {
			doc = commonDoc;
		}
		//запрос к xml-документу
		XPathNavigator xnav = doc.CreateNavigator();
		//node содержит набор ачивок
		XPathNodeIterator iterator = xnav.Select(
			String.Format("//quest[{2} and @type=\"{0}\"]/item[text()=\"{1}\"]/parent::*", _type.ToString(), _item,notDailyFilter));
		try 
		{
	    	while (iterator.MoveNext()) 
	    		return ParceNode(iterator);
		} 
		catch (Exception e) 
		{
			Config.Log (e.Message);
		}
		return null;
    }
    
	private static OneGLobalQuest ParceNode(XPathNodeIterator node)
	{
		XPathNavigator xnav = node.Current;
		OneGLobalQuest q = new OneGLobalQuest();
		// Convert.ToInt32 throws on a non-numeric id, which the caller's catch turns into null.
		q.id 		= System.Convert.ToInt32(xnav.GetAttribute("id", ""));
		q.type 		= string2Type_(xnav.GetAttribute("type", ""));
		// A missing element makes SelectSingleNode return null and this line throw; InnerXml keeps
		// any inner markup as text.
		q.item 		= xnav.SelectSingleNode("item").InnerXml;
		q.title_en	= xnav.SelectSingleNode("title[@lang=\"en\"]").InnerXml;
		q.title_ru	= xnav.SelectSingleNode("title[@lang=\"ru\"]").InnerXml;
		q.title_ua	= xnav.SelectSingleNode("title[@lang=\"ua\"]").InnerXml;
		q.title_fr	= xnav.SelectSingleNode("title[@lang=\"fr\"]").InnerXml;
		q.title_de	= xnav.SelectSingleNode("title[@lang=\"de\"]").InnerXml;
		q.title_sp	= xnav.SelectSingleNode("title[@lang=\"sp\"]").InnerXml;
		q.description_en	= xnav.SelectSingleNode("description[@lang=\"en\"]").InnerXml;
		q.description_ru	= xnav.SelectSingleNode("description[@lang=\"ru\"]").InnerXml;
		q.description_ua	= xnav.SelectSingleNode("description[@lang=\"ua\"]").InnerXml;
		q.description_fr	= xnav.SelectSingleNode("description[@lang=\"fr\"]").InnerXml;
		q.description_de	= xnav.SelectSingleNode("description[@lang=\"de\"]").InnerXml;
		q.description_sp	= xnav.SelectSingleNode("description[@lang=\"sp\"]").InnerXml;
		q.avaliableFrom 	= xnav.SelectSingleNode("awaliable_from").ValueAsInt;
		q.mainBg			= string2Bgtype ( xnav.SelectSingleNode("background/main").Value );
		q.photoBg			= string2Bgtype ( xnav.SelectSingleNode("background/photo").Value );
		q.task 				= new int[3];
        q.award 			= new int[3];
        q.awardType 		= new AwardType_[3];
        q.awardItem 		= new string[3];
        // Levels 1 to 3 in the XML go to indexes 0 to 2; each award element gives the amount as
        // its text and the type and item as attributes.
        for (int i = 1; i <= 3; i++) {
            q.task[i-1] 		= xnav.SelectSingleNode( string.Format("task[@level=\"{0}\"]", i) ).ValueAsInt;
            q.award[i-1] 		= xnav.SelectSingleNode( string.Format("award[@level=\"{0}\"]", i) ).ValueAsInt;
            q.awardType[i-1] 	= string2AwardType_( xnav.SelectSingleNode( 
            															string.Format("award[@level=\"{0}\"]", i) 
            														  ).GetAttribute("type" , "") 
            											);
            q.awardItem[i-1] 	=  xnav.SelectSingleNode( string.Format("award[@level=\"{0}\"]", i) ).GetAttribute("item", "");
		}
		q.photo = null;
		// Only the local picture name is read; no texture is loaded here.
		q.pictName = xnav.SelectSingleNode("picts/local").Value;
	
		return q;
	}
	
	/// <summary>
	/// Updates the localized strings.
	/// </summary>
	private void UpdateLocalizedStrings()
	{
		if ( commonDoc == null ){
			return;
		}
	}

    /// <summary>
    /// Returns the level the count reaches next, or 0, and targets add up. Example: with task {10,
    /// 20, 30}, level 1 needs a count of 30 for level 2, and level 2 needs 60 for level 3. Only the
    /// level after currLevel is checked, so from level 3 on it returns 0.
    /// </summary>
    public int ChechForCompletition ( int testCount ) {
        
        if ( currLevel == 2 && testCount >= task[2]+task[1]+task[0] ) {
            return 3;
        }
        if ( currLevel == 1 && testCount >= task[1]+task[0] ) {
            return 2;
        }
        if ( currLevel == 0 && testCount >= task[0] ) {
            return 1;
        }
        return 0;
    }

	/// <summary>
	/// Adds to the count only while no award is pending. The first time the next level's total is
	/// reached, it flags the award and raises the global pending count once.
	/// </summary>
	public int IncreaseItemsCount (int _add = 1) {
		if ( !needTakeAward ) {			
			itemCount += _add;
	        
	        if ( ChechForCompletition (itemCount) > 0 ) {
	            Config.globalQuestsAwardsCount++;
		        needTakeAward = true;
		    }
	    }
	    return itemCount;
    }
    
    /// <summary>
    /// Claims a pending award by advancing currLevel by one and lowering the global pending count,
    /// so counting resumes toward the next level. Without a pending award it does nothing.
    /// </summary>
    public void TakeAward ( ) {
		if ( needTakeAward ) {
			needTakeAward = false;
			currLevel++;
	        Config.globalQuestsAwardsCount--;
	    }
    }
   
    public override string ToString(){
    	return String.Format ("[OneGLobalQuest: id={0}, type={1}, item={2}, title={3}, description={4}, avaliableFrom={5}, task={6}, award={7}, awardType={8}, itemCount={9}]",
    						  id, type, item,	title, description,avaliableFrom,	task,award, awardType, itemCount );
    }
}
