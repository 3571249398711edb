/*
 * Reads the assigned XML text asset at start and passes each layer element that has a depth
 * attribute to the BackgroundConfigurator on the same object.
 */
using UnityEngine;
using System.Xml;

public class LoadXmlData : MonoBehaviour 
{
	public TextAsset GameAsset;
	
	void Start () 
	{
		GetLevel();
	}
	
	public void GetLevel()
	{
		XmlDocument xmlDoc=new XmlDocument();
		// A null resolver keeps external DTDs and entities from being fetched.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(GameAsset.text);
		BackgroundConfigurator bc =(BackgroundConfigurator) GetComponent("BackgroundConfigurator"); 
		
		XmlNodeList nodelist=xmlDoc.GetElementsByTagName("layer");
		foreach( XmlNode node in nodelist)
		{
			if(node.Attributes.GetNamedItem("depth") != null)
			{
				int depth = 0;
				
				int.TryParse(node.Attributes.GetNamedItem("depth").Value, out depth);
				bc.setupLayer((XmlElement)node);
			}
		}
	}
}
