// Stand-in for ex2D's exAtlas: an asset listing the named elements of a sprite sheet.
using UnityEngine;

public class exAtlas : UnityEngine.Object
{
	public class Element
	{
		public string name;
		public int originalWidth;
		public int originalHeight;
		public Rect trimRect;
	}

	public Element[] elements = new Element[0];

	public int GetIndexByName (string elementName)
	{
		for (int i = 0; i < elements.Length; i++)
			if (elements[i].name == elementName)
				return i;
		return -1;
	}
}
