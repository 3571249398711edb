/*
 * Animates one portal. A set of line sprites scrolls downward inside an exClipping area and is
 * recycled to the top in a loop. ClipGameObject adds an object's plane and material to the clip,
 * so spaceBL10_main can make a professor appear out of the portal and later release it with
 * RemoveClipGameObject. Start must run before either clip call, because it fetches clipObj.
 */
using UnityEngine;

public class spaceBL10_teleport : MonoBehaviour 
{
    public GameObject _clippingObjectGO;
    public GameObject [] _teleportLineGO;
    public GameObject _emergancePointGO;
	public float _speed = 30;
    
    private exClipping clipObj;
	
	bool isGamePause = false;
	public void SetGamePause(bool flag)
	{
		isGamePause = flag;
	}
    public void ClipGameObject(GameObject obj)
    {
        exPlane plane = obj.GetComponent<exPlane>();
        clipObj.AddPlane(plane);
        clipObj.clipMaterialList.Add(obj.GetComponent<exSprite>().renderer.material);
    }
    
    public void RemoveClipGameObject(GameObject obj)
    {
        // Only the material is removed; the plane added by ClipGameObject stays.
        clipObj.clipMaterialList.Remove(obj.GetComponent<exSprite>().renderer.material);
    }
    
	// Use this for initialization
	void Start () 
	{
	    // Integer Random.Range adds 0 to 19, so the portals scroll at slightly different speeds.
	    _speed +=Random.Range(0, 20);
	    clipObj = _clippingObjectGO.GetComponent<exClipping>();
	    for(int i = 0; i < _teleportLineGO.Length; i++)
	    {
	        ClipGameObject(_teleportLineGO[i]);
	    }
	}
	
	void Update()
	{
		if(isGamePause)
		{
			return;
		}
	
	    int index = -1;
	    for(int i = 0; i < _teleportLineGO.Length; i++)
	    {
	        _teleportLineGO[i].transform.position = new Vector3(_teleportLineGO[i].transform.position.x, _teleportLineGO[i].transform.position.y - _speed*Time.deltaTime, _teleportLineGO[i].transform.position.z);
	        // A line counts as passed once its top edge is below the bottom of the clipping area.
	        // Both heights are scaled by this portal's y scale.
	        if(_teleportLineGO[i].transform.position.y + _teleportLineGO[i].transform.GetComponent<exSprite>().height*gameObject.transform.localScale.y/2
	        < _clippingObjectGO.transform.position.y - clipObj.height*gameObject.transform.localScale.y/2)
	        {
	            // When several lines pass in the same frame, only the highest index is moved this
	            // frame.
	            index = i;
	        }
	    }
	    if(index!=-1)
	    {
	        // The line passed is placed directly above the one before it in the array, wrapping
	        // from index 0 to the last. Example: with 100-high lines at scale 1 and the previous
	        // line at y 50, it moves to y 150.
	        int reindex = index-1;
	        if(reindex < 0)
	        {
	            reindex = _teleportLineGO.Length - 1;
	        }
	        float currentY = _teleportLineGO[reindex].transform.position.y + _teleportLineGO[reindex].transform.GetComponent<exSprite>().height*gameObject.transform.localScale.y/2 + _teleportLineGO[index].transform.GetComponent<exSprite>().height*gameObject.transform.localScale.y/2;
	        _teleportLineGO[index].transform.position = new Vector3(_teleportLineGO[index].transform.position.x, currentY, _teleportLineGO[index].transform.position.z);
	    }
	
	}
}
