/*
 * Serializable data record: a name plus two int arrays.
 */
using UnityEngine;

[System.Serializable]
public class UpdateItemProperty
{	
	public string name;	
	public int[] updateParam1;
	public int[] updateParam2;				
	
}
