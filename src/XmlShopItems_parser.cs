using UnityEngine;
using System.Xml;

public class XmlShopItems_parser : MonoBehaviour
{
	
	public TextAsset GameAsset = null;
	XmlDocument xmlDoc;
	
	void InitXml()
	{
		// This local hides the xmlDoc field, so the field is never set.
		XmlDocument xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.
		// Null resolver keeps the parser from loading external entities or DTDs.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(GameAsset.text);
			
		XmlNodeList nodes = xmlDoc.GetElementsByTagName("layer"); // array of the layer nodes.
			
		foreach (XmlNode n in nodes)
		{
			if (n.Attributes.GetNamedItem("depth") != null)
			{			
				int layer;							
				// The parsed depth is not stored, and a failed parse leaves it 0.
				int.TryParse(n.Attributes.GetNamedItem("depth").Value, out layer);
			}
		}			
		
		
	}	
	
	
	void Start ()
	{
		
	}

	// Update is called once per frame
	void Update () 
	{	
		
	}
}
