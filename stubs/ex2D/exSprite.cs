// Stand-in for ex2D's exSprite: shows one element (index) of an atlas.
public class exSprite : exSpriteBase
{
	public exAtlas atlas;
	public int index = -1;
	public bool useTextureOffset = true;

	public void SetSprite (exAtlas newAtlas, int newIndex)
	{
		SetSprite(newAtlas, newIndex, true);
	}

	// resize: the plane takes the size of the element's trimmed area.
	public void SetSprite (exAtlas newAtlas, int newIndex, bool resize)
	{
		atlas = newAtlas;
		index = newIndex;
		if (resize && atlas != null && index >= 0 && index < atlas.elements.Length) {
			width = atlas.elements[index].trimRect.width;
			height = atlas.elements[index].trimRect.height;
		}
	}
}
