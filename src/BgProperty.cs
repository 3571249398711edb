/// <summary>
/// A background object, found by the name_id of the level XML.
/// </summary>
[System.Serializable]
public class BgProperty
{
	public string name_id;
}
