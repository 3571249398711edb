/*
 * Sets up background layers from XML. Awake indexes the inspector list of BgProperty entries by
 * name_id. setupLayer walks a layer element, skips item nodes and hands path nodes to a
 * FlyingDuplicator on the same object.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class BackgroundConfigurator : MonoBehaviour {

	public BgProperty[] objects;
	private FlyingDuplicator flyingDuplicatorScript;
	private Dictionary<string, BgProperty> hash = new Dictionary<string, BgProperty>();	
	
	void Awake() {
		this.initHashtable();
		this.flyingDuplicatorScript = this.GetComponent<FlyingDuplicator>();
	}
	
	/// <summary>
	/// Dictionary.Add throws ArgumentException if two entries share a name_id.
	/// </summary>
	private void initHashtable() {
		for(int i=0;i<this.objects.Length;i++) {
			this.hash.Add(this.objects[i].name_id, this.objects[i]);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Returns null when name_id has no entry.
	/// </summary>
	private BgProperty getObjectByIdName(string name_id) {
		BgProperty bgEnt;
		this.hash.TryGetValue(name_id, out bgEnt);
		if (bgEnt != null) {
			return bgEnt;
		}
		return null;
	}

	/// <summary>
	/// Works out to floor(depthOffset + leveldeapthLength - z); for example, with offset 10 and
	/// length 100, z 30 gives 80.
	/// </summary>
	private int layerZToDepth(float zPerc) {
		zPerc = GameFerma.leveldeapthLength - zPerc;
		float val = GameFerma.depthOffset;
		float val2 = GameFerma.depthOffset + GameFerma.leveldeapthLength;
		float pos = val + (val2 - val) / GameFerma.leveldeapthLength * zPerc;
		return Mathf.FloorToInt(pos);
	}

	public void setupLayer(XmlElement xmlLayer) {
		XmlNodeList childs = xmlLayer.ChildNodes;
		foreach (XmlNode node in childs) {
			if (node.Name == "item") {
				continue;
			} else if (node.Name == "path") {
				// Path nodes are ignored when no FlyingDuplicator is attached.
				if (this.flyingDuplicatorScript != null) {
					this.flyingDuplicatorScript.addPath(node);
				}
			}
		}
	}

	private void setLayerItem(XmlNode nodeItem) {
		BgProperty bp = this.getObjectByIdName(nodeItem.Attributes.GetNamedItem("name_id").Value);
		float z;
		float.TryParse(nodeItem.Attributes.GetNamedItem("z").Value, out z);
		if (bp != null) {
		}

	}
}
