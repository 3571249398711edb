/*
 * Keeps the player's progress on achievement quests. Start loads saved progress from an XML file
 * in persistentDataPath, or starts an empty dictionary if that fails. On first run it copies the
 * quest definitions there from streamingAssets, then parses them into an XPathDocument. Lookups
 * check the saved dictionary first; otherwise they build the quest from the definitions and add
 * it. The Add methods raise a quest's count and save the whole dictionary each time, and every
 * lookup needs Start to have run.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using UnityEngine;

/// <summary>
/// Поиск. Достижения в абстрактном виде.
/// </summary>
public class globalQuests : MonoBehaviour {
	/// <summary>
	/// Set to the first instance created; later instances leave it unchanged.
	/// </summary>
	public static globalQuests instance;
	
	//данные о миссиях
	public TextAsset globalQuestsXML;
	//храним данные о миссиях (выгружаем из файла в директорию пользователя)
	private const string globalQuestsFileName = "globalQuests.xml";
	private XPathDocument globalQuestsDoc;
	
	//случай фильтрации ежедневных квестов
	private const string notDailyFilter = 	" ( not(@daily) or @daily=\"false\" ) ";
	
	
	//хранилище состояний квестов
    public string storageFileName = "data.dat";
    public string workingFolder = string.Empty;
    
    private string storageFullPath = string.Empty;
    private string quiestsFullPath = string.Empty;
	
	/// <summary>
	/// Saved quests keyed by id; null until Start loads or creates it.
	/// </summary>
	private SerializableDictionary<int,OneGLobalQuest> storage2;
	
	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(gameObject);
		storage2 = null;
		if (instance == null) {
			instance = this;
		}
	}
	
	void Start () {
		workingFolder  = Application.persistentDataPath;
		storageFullPath = Path.Combine(workingFolder,storageFileName);
		quiestsFullPath = Path.Combine(workingFolder,globalQuestsFileName);
		
		FileStream fs=null;
		try {
			fs = new FileStream(storageFullPath, FileMode.Open);
			XmlSerializer xs = new XmlSerializer(typeof(SerializableDictionary<int, OneGLobalQuest>));
			storage2 = (SerializableDictionary<int, OneGLobalQuest>)xs.Deserialize(fs);
		} catch (Exception e) { 
			Config.Log ("Some error happen. Reason: " + e.Message );
			storage2 = new SerializableDictionary<int,OneGLobalQuest>();
		} finally {
			if (fs != null) {
				fs.Close();
			}
		}
		ProcessXMLFileLocation();
		ParceXML();
    }
	//Вспомогательные публики методы для модификации локального хранилища
	public void AddKill ( string duchName, int count = 1 ) {
		// A null result means no non-daily kill quest tracks this item, and nothing is counted or
		// saved.
		OneGLobalQuest q = GetGlobalQuest ( OneGLobalQuest.Type_.kill, duchName );
		if ( q == null ) {
			return;
		}
		q.IncreaseItemsCount(count);
		// Stores the same object again under its id; GetGlobalQuest has already added any new
		// quest.
		storage2[q.id] = q;
		SaveStorage ();
	}
	
	public void AddUsage ( BonusType bonus , int count = 1 ) {
		OneGLobalQuest q = GetGlobalQuest ( OneGLobalQuest.Type_.use, bonus.ToString() );
		if ( q == null ) {
			return;
		}
		q.IncreaseItemsCount (count);
		storage2[q.id] = q;
		SaveStorage ();
	}
	
	public void AddGathering ( BonusType bonus , int count = 1 ) {
		OneGLobalQuest q = GetGlobalQuest ( OneGLobalQuest.Type_.collect, bonus.ToString() );
		if ( q == null ) {
			return;
		}
		q.IncreaseItemsCount (count);
		storage2[q.id] = q;
		SaveStorage ();
	}
	
	//Сохранения хранилища
	public void SaveStorage()
    {
        TextWriter writer=null;
        try
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SerializableDictionary<int, OneGLobalQuest>));
            // StreamWriter overwrites the whole file on every save.
            writer = new StreamWriter (storageFullPath);
            serializer.Serialize(writer,storage2);
		}
        catch (System.Runtime.Serialization.SerializationException e)
        {
            Debug.Log("Failed to serialize. Reason: " + e.Message);
        } finally {
			if (writer != null) {
				writer.Close();
			}
		}
    }
	
	public void ResetStorage()
	{
		storage2.Clear();
		SaveStorage ();
		// Deleting the copied definitions makes the next Start copy them again from
		// streamingAssets.
		File.Delete(quiestsFullPath);
	}
	//загрузка xml c квестами
	private void ProcessXMLFileLocation() {
		if ( !File.Exists (quiestsFullPath) ) {
            // if it doesn't, you need to copy it from the streamingAssets folder
            // to the persistentData folder.
            string filePath = System.IO.Path.Combine(Application.streamingAssetsPath, globalQuestsFileName);
            // Android only use WWW to read a file
            WWW reader = new WWW(filePath);
            while (!reader.isDone) 
			{
				
			}

            File.WriteAllBytes(quiestsFullPath, reader.bytes);
        }
	}
	
	private void ParceXML()
	{
		XmlReaderSettings settings = new XmlReaderSettings();
		// With no resolver, external DTDs or entities in the quest file are not fetched.
		settings.XmlResolver = null;
		using (XmlReader xmlReader = XmlReader.Create(quiestsFullPath, settings)) {
			globalQuestsDoc = new XPathDocument(xmlReader);
		}
	}

	public OneGLobalQuest GetGlobalQuest ( int number ) {
		// Cached quests take precedence over the definitions, so saved progress is kept.
		if ( storage2.ContainsKey(number) )
	        return storage2[number];
	    OneGLobalQuest q = OneGLobalQuest.GetInstance ( number, globalQuestsDoc );
	    if ( q != null )
	    {
	        storage2.Add(number, q);
	        return q;
	    }
		return null;
	}
	
	public OneGLobalQuest GetGlobalQuest ( OneGLobalQuest.Type_ _type, string _item ) {
		// Linear scan of the saved quests by type and item, returning the first match.
		foreach ( var elem in storage2 ) {
	        OneGLobalQuest q = elem.Value;
	        if ( q.type == _type &&
	            q.item == _item ) {
	            return q;
	        }
	    }
	    OneGLobalQuest newQ = (OneGLobalQuest.GetInstance ( _item, _type, globalQuestsDoc ) );
	    if ( newQ == null ) {
	        return null;
	    }
	    if ( newQ != null ) {
	        // A definition with an empty item is neither cached nor returned.
	        if ( newQ.item == null || newQ.item == string.Empty ) {
	            return null;
	        }
	    }
	    storage2.Add( newQ.id, newQ );
	    return newQ;
	}
	
	public int[] GetAllGlobalQuestIDs () {
		int[] results = null;
		XPathNavigator xnav = globalQuestsDoc.CreateNavigator();
		XPathNodeIterator iterator = xnav.Select(
			String.Format("//quest[{0}]", notDailyFilter));

		try {
			// iterator.Count evaluates the selection to size the array; if a conversion fails, the
			// partly filled array is returned.
			results = new int[iterator.Count];
			int j = 0;
			while (iterator.MoveNext()) {
				results[j] = System.Convert.ToInt32(iterator.Current.GetAttribute("id", string.Empty));
				j++;
			}		
		} catch (Exception e) {
			Config.Log (e.Message);
		}
		return results;
	}
}
