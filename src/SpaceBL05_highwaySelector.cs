/*
 * Chooses a highway index and a travel direction from the current objects, favouring the direction
 * with fewer objects and highways with the smallest net traffic. GetDuckCountByHighway turns the
 * object list into a signed count per highway, GetMinDuckCountInHW and GetRandomHW search those
 * counts, and GetDistanceArray feeds GetHWbyDistance a spacing test. SetObjectList and
 * SetHighwayList must run first, and each object's spaceBL05_object highway ID must index the
 * highway list. GetHighwayID leaves its chosen direction in newDirection for GetDirection.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class spaceBL05_highwaySelector : MonoBehaviour
{
	public GameObject 							goPointTL;
	public GameObject 							goPointBR;
	
	spaceBL05_object.OBJECT_DIRECTION 			newDirection;
	
	List<GameObject> 							objectsList;
	List<string> 								highwayList;
	
	public void SetObjectList(List<GameObject> _objectsList)
	{
		objectsList = _objectsList;
	}
	
	public void SetHighwayList(List<string> _highwayList)
	{
		highwayList = _highwayList;
	}
	
	int GetObjectCountByDirection(spaceBL05_object.OBJECT_DIRECTION direction)
	{
		int resCount = 0;
		for (int i = 0; i < objectsList.Count; i++)
		{
			if (objectsList[i].GetComponent<spaceBL05_object>().GetDirection() == direction)
			{
				resCount++;
			}
		}
		
		return resCount;
	}
	
	/// <summary>
	/// Each toLeft object subtracts one and any other object adds one, so two toLeft and one
	/// toRight on a highway net -1, and opposing traffic cancels out.
	/// </summary>
	int[] GetDuckCountByHighway()
	{
		int [] duckCountArray = new int[highwayList.Count];
		
		int hwId;
		spaceBL05_object object_;
		for (int i = 0; i < objectsList.Count; i++)
		{
			GameObject gO = objectsList[i];
			object_ = gO.GetComponent<spaceBL05_object>();
			hwId = object_.GetHighwayID();
			if (object_.GetDirection() == spaceBL05_object.OBJECT_DIRECTION.toLeft)
			{
				duckCountArray[hwId]--;
			}
			else
			{
				duckCountArray[hwId]++;
			}
		}
		return duckCountArray;
	}	
	
	/// <summary>
	/// Smallest magnitude above minCount among highways of direction's sign (negative for toLeft,
	/// positive for toRight, any for none), or -1. Example: counts {-3, 2, -1} with toLeft give 1
	/// for minCount -1, 3 for minCount 1, and -1 for minCount 3.
	/// </summary>
	int GetMinDuckCountInHW(spaceBL05_object.OBJECT_DIRECTION direction, int minCount, int[] array)
	{
		int resCount = -1;
		
		for (int i = 0; i < highwayList.Count; i++)
		{
			if (direction == spaceBL05_object.OBJECT_DIRECTION.toLeft && array[i] < 0)
			{
				if (resCount == -1 && Mathf.Abs(array[i]) > minCount || (Mathf.Abs(array[i]) > minCount && resCount > Mathf.Abs(array[i])))
				{
					resCount = Mathf.Abs(array[i]);
				}
			}
			else if (direction == spaceBL05_object.OBJECT_DIRECTION.toRight && array[i] > 0)
			{
				if (resCount == -1 && Mathf.Abs(array[i]) > minCount || (Mathf.Abs(array[i]) > minCount && resCount > Mathf.Abs(array[i])))
				{
					resCount = Mathf.Abs(array[i]);
				}
			}
			else if (direction == spaceBL05_object.OBJECT_DIRECTION.none)
			{
				if (resCount == -1 && Mathf.Abs(array[i]) > minCount || (Mathf.Abs(array[i]) > minCount && resCount > Mathf.Abs(array[i])))
				{
					resCount = Mathf.Abs(array[i]);
				}
			}
			else if (minCount < 0 && array[i] == 0)
			{
				// For toLeft or toRight with minCount -1, an empty or balanced highway ends the
				// search at once with 0, the lowest possible count.
				return 0;
			}
		}
		return resCount;
	}

	/// <summary>
	/// Uniform pick among highways of direction's sign with magnitude count, or zero-count highways
	/// when count is 0: the first pass counts them, Random.Range(1, hwCount + 1) draws an ordinal
	/// from 1 to hwCount, and the second pass counts down to it. Returns -1 when nothing matches.
	/// </summary>
	int GetRandomHW(spaceBL05_object.OBJECT_DIRECTION direction, int count, int[] array)
	{
		int hwCount = 0;
		for (int i = 0; i < highwayList.Count; i++)
		{
			if (direction == spaceBL05_object.OBJECT_DIRECTION.toLeft && array[i] < 0)
			{
				if (Mathf.Abs(array[i]) == count)
				{
					hwCount++;
				}
			}
			else if (direction == spaceBL05_object.OBJECT_DIRECTION.toRight && array[i] > 0)
			{
				if (Mathf.Abs(array[i]) == count)
				{
					hwCount++;
				}
			}
			else if (array[i] == 0 && array[i] == count)
			{
				hwCount++;
			}
		}
		if (hwCount == 0)
		{
			return -1;
		}
		
		int rnd = UnityEngine.Random.Range(1, hwCount + 1);
		
		for (int i = 0; i < highwayList.Count; i++)
		{
			if (direction == spaceBL05_object.OBJECT_DIRECTION.toLeft && array[i] < 0)
			{
				if (Mathf.Abs(array[i]) == count)
				{
					rnd--;
				}
			}
			else if (direction == spaceBL05_object.OBJECT_DIRECTION.toRight && array[i] > 0)
			{
				if (Mathf.Abs(array[i]) == count)
				{
					rnd--;
				}
			}
			else if (array[i] == 0 && array[i] == count)
			{
				rnd--;
			}
			
			if (rnd == 0)
			{
				return i;
			}
		}
		
		return -1;
	}

	/// <summary>
	/// Per highway, the distance of its nearest object from goPointBR's x for toLeft objects,
	/// stored negated, or from goPointTL's x for others, stored positive; magnitudes are compared,
	/// so the sign shows which kind is nearest. Int32.MaxValue marks a highway without objects.
	/// </summary>
	float[] GetDistanceArray()
	{
		float[] disArray = new float[highwayList.Count];
		for (int i = 0; i < highwayList.Count; i++)
		{
			disArray[i] = Int32.MaxValue;
		}
		int hwId;
		float dis;
		spaceBL05_object.OBJECT_DIRECTION direction;
		for (int i = 0; i < objectsList.Count; i++)
		{
			GameObject gO = objectsList[i];
			spaceBL05_object object_ = gO.GetComponent<spaceBL05_object>();
			hwId = object_.GetHighwayID();
			direction = object_.GetDirection();
			if (direction == spaceBL05_object.OBJECT_DIRECTION.toLeft)
			{
				dis = goPointBR.transform.position.x - gO.transform.position.x;
				if (disArray[hwId] == Int32.MaxValue || Mathf.Abs(disArray[hwId]) > dis)
				{
					disArray[hwId] = -1*dis;
				}
			}
			else
			{
				dis = gO.transform.position.x - goPointTL.transform.position.x;
				if (disArray[hwId] == Int32.MaxValue || Mathf.Abs(disArray[hwId]) > dis)
				{
					disArray[hwId] = dis;
				}
			}
		}
		return disArray;
	}
	
	/// <summary>
	/// Random highway whose net count is exactly count in direction's sign (toLeft with 2 needs -2)
	/// and whose nearest object is at least minDistance away, or -1; empty highways keep the
	/// Int32.MaxValue distance and always pass the spacing test.
	/// </summary>
	int GetHWbyDistance(spaceBL05_object.OBJECT_DIRECTION direction, int count, int[] countArray, float[] distanceArray, float minDistance)
	{
		List<int> listHw = new List<int>();
		
		int iDirection = 1;
		if (direction == spaceBL05_object.OBJECT_DIRECTION.toLeft)
		{
			iDirection = -1;
		}
		
		for (int i = 0; i < highwayList.Count; i++)
		{
			if (countArray[i] != count*iDirection)
			{
				continue;
			}
			if (Mathf.Abs(distanceArray[i]) < minDistance)
			{
				continue;
			}
			listHw.Add(i);
		}
		if (listHw.Count == 0)
		{
			return -1;
		}
		
		int idx = UnityEngine.Random.Range(0, listHw.Count);
		return listHw[idx];
	}
	
	spaceBL05_object.OBJECT_DIRECTION GetOpositeDirection(spaceBL05_object.OBJECT_DIRECTION direction)
	{
		if (direction == spaceBL05_object.OBJECT_DIRECTION.toRight)
		{
			return spaceBL05_object.OBJECT_DIRECTION.toLeft;
		}
		else
		{
			return spaceBL05_object.OBJECT_DIRECTION.toRight;
		}
	}
	
	public int GetHighwayID()
	{	
		int [] duckCountArray = GetDuckCountByHighway();

		int currentCount;

		int toLeftCount = GetObjectCountByDirection(spaceBL05_object.OBJECT_DIRECTION.toLeft);
		int toRightCount = GetObjectCountByDirection(spaceBL05_object.OBJECT_DIRECTION.toRight);
		
		// A tie picks toLeft.
		if (toLeftCount > toRightCount)
			newDirection = spaceBL05_object.OBJECT_DIRECTION.toRight;
		else
			newDirection = spaceBL05_object.OBJECT_DIRECTION.toLeft;
		
		// Yields 0 if any highway is empty or balanced, else the lightest count in newDirection;
		// -1 means no highway has that sign, so the direction flips.
		currentCount = GetMinDuckCountInHW(newDirection, -1, duckCountArray);
		if (currentCount == -1)
		{
			newDirection = GetOpositeDirection(newDirection);
			currentCount = GetMinDuckCountInHW(newDirection, -1, duckCountArray);
		}
		if (currentCount == 0)
		{
			int a = GetRandomHW(newDirection, 0, duckCountArray);
			if (a != -1)
			{
				return a;
			}
			else
			{
				a = GetRandomHW(GetOpositeDirection(newDirection), 0, duckCountArray);
				if (a != -1)
					return a;
			}
		}
		
		// Minimum spacing is an eighth of the play width: 200 when goPointTL.x is -800 and
		// goPointBR.x is 800.
		Vector2 camVect2 = new Vector2(goPointBR.transform.position.x - goPointTL.transform.position.x, goPointTL.transform.position.y - goPointBR.transform.position.y);
		float[] addArray = GetDistanceArray();
		float minDistance = camVect2.x / 8;
		
		// Tries currentCount in newDirection, then in the opposite one (adopting it on success so
		// GetDirection agrees), then moves to the next larger count; -1 means no highway passed
		// the spacing test at any count.
		do
		{
			int a = GetHWbyDistance(newDirection, currentCount, duckCountArray, addArray, minDistance);
			if (a != -1)
			{
				return a;
			}
			else
			{
				a = GetHWbyDistance(GetOpositeDirection(newDirection), currentCount, duckCountArray, addArray, minDistance);
				if (a != -1)
				{
					newDirection = GetOpositeDirection(newDirection);
					return a;
				}
			}
			currentCount = GetMinDuckCountInHW(newDirection, currentCount, duckCountArray);
		} while(currentCount != -1);
		
		return -1;
	}
	
	public spaceBL05_object.OBJECT_DIRECTION GetDirection()
	{
		return newDirection;
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
