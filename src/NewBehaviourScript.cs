using UnityEngine;

/// <summary>
/// 
/// 
/// ВСЕ СЛУЧАИНЫЕ СКРИПТЫ ДЛЯ ВЕСЕЛЬЯ
/// 
/// </summary>
public class NewBehaviourScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
