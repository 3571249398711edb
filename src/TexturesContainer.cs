/*
 * Plain holder pairing a texture with a name; it has no behavior of its own.
 */
using UnityEngine;

public class TexturesContainer
{
	public Texture2D texture;
	public string name;
}
