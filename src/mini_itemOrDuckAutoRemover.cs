using UnityEngine;

/// <summary>
/// Removes its object from both static lists on destroy, so no list keeps a destroyed duck or item.
/// </summary>
public class mini_itemOrDuckAutoRemover : MonoBehaviour
{

	public GameObject duckBang;
	public int wave = 0;

	public bool someOneKill = false;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	    
	}

	public void CreateBang()
	{
		GameObject newBang = ((GameObject)Instantiate(duckBang));

		//переместим
		newBang.transform.position = transform.position;

		Destroy(gameObject);
	}

	/// <summary>
	/// Remove on a list that lacks the object does nothing, so each object is safe to remove from
	/// both lists.
	/// </summary>
	void OnDestroy()
	{
		mini_itemDublicator.ducks.Remove(gameObject);
		mini_itemDublicator.items.Remove(gameObject);
	}
}
