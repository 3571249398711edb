/*
 * On the run whose count equals useAtRunCount, instantiates the helper prefab under objParrent, or
 * under this object's own parent when objParrent is unset. DestroyHelper removes that copy later,
 * either at once or after a delay.
 */
using UnityEngine;
using ex2D;

public class firstRunHelperScript : MonoBehaviour {

	public int useAtRunCount;
    public GameObject objForUse;
	public GameObject objParrent;
    private GameObject  go;
	// Use this for initialization
	void Start () {
		if ( Config.runCount == useAtRunCount )
        {
            if ( objForUse != null )
            {
                go = Instantiate ( objForUse ) as GameObject;
                if ( go != null )
                {
                    if ( objParrent != null )
            		{
            			go.transform.parent = objParrent.transform;
            		}
            		else
            		{
            				// Needs this object to have a parent when objParrent is empty.
            				go.transform.parent = gameObject.transform.parent.transform;
            		}
            	}
           	}
           	else
           	{
           		Debug.LogError ("!!! GameObject not specified");
           	}
    	}
	}
	/// <summary>
	/// отложенное уничтожение подсказки.
	/// </summary>
	/// <param name="delta">Delta.</param>
	public void DestroyHelper ( float delta = 0 )
	{
		// A zero delay destroys at once instead of going through Invoke.
		if ( delta == 0 )
		{
			RealHelperDestroyer ();
		}
		else
		{
			Invoke ( "RealHelperDestroyer", delta  );
		}
	}
	void RealHelperDestroyer ( )
	{
		if ( objForUse != null )
        {
        	Destroy( go );
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
