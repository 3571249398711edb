/*
 * Moves a creature back and forth between sorted path points, one step at a time. Init spawns the
 * path prefab, places the creature on the third point and starts a loop: wait 2 seconds, move for
 * 3 seconds toward a random neighbouring point, stop, and wait again. A tap starts the next move
 * early unless one is already running.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Bear : MonoBehaviour
{

	public GameObject pathCheckPointsPrefab;

	Transform[] points;
	
	/// <summary>
	/// Init reads points[2], so the path needs at least three points.
	/// </summary>
	int curPointIndex = 2;
	
	exSpriteAnimation anim;

	public void Init()
	{
		birdScript = GetComponent<Bird>();
		lifeMax = birdScript.lifes;

		anim = GetComponent<exSpriteAnimation>();

		GameObject pathGO = Instantiate(pathCheckPointsPrefab) as GameObject;
		points = GetTransforms(pathGO);
	    transform.position = points[curPointIndex].position;

		anim.Play("hide");
		
		Invoke("MoveToNearestPoint", 2);
		
		if (Config.soundsIsOn && audio != null) audio.Play();
	}

	Bird birdScript;
	bool isMoving;
	
	float lifeMax;

	int dir = 1;
	public void tap()
	{
		MoveToNearestPoint();
	}
	
	void MoveToNearestPoint()
	{
		// The guard keeps a tap from starting a second move while one is running.
		if (isMoving) return;

		isMoving = true;

		dir = UnityEngine.Random.value > 0.5f ? 1 : -1;

		curPointIndex += 1 * dir;
		// The index bounces at the ends: with 5 points, stepping from 4 to 5 gives 3, and stepping
		// from 0 to -1 gives 1.
		if (curPointIndex < 0)
		{
			curPointIndex = 1;
		}
		if (curPointIndex >= points.Length)
		{
			curPointIndex = points.Length - 2;
		}

		anim.Play("move");

		iTween.MoveBy(gameObject, iTween.Hash("x", points[curPointIndex].position.x - transform.position.x,
													"time", 3,
													"easetype", iTween.EaseType.linear,
													"onupdate", "UpdateY",
													"oncomplete", "StopMove",
													"onupdatetarget", gameObject));

		// Flips the sprite so scale.x ends up positive when moving left and negative when moving
		// right.
		if (transform.position.x > points[curPointIndex].position.x == transform.localScale.x < 0)
		{
			transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
		}
	}
	
	void StopMove()
	{
		isMoving = false;

		anim.Play("hide");

		Invoke("MoveToNearestPoint", 2);
	}
	
	// Update is called once per frame
	void Update()
	{

	}

	Transform[] GetTransforms(GameObject _pointsConteiner)
	{
		if (_pointsConteiner != null)
		{
			List<Component> list = new List<Component>(_pointsConteiner.GetComponentsInChildren(typeof(Transform)));

			List<Transform> tranforms = list.ConvertAll(delegate(Component c) { return (Transform)c; });

			tranforms.Remove(_pointsConteiner.transform);

			// Sorting by name makes the array order, and so the neighbour order, follow the point
			// names.
			tranforms.Sort(delegate(Transform a, Transform b) { return a.name.CompareTo(b.name); });

			return tranforms.ToArray();
		}

		return null;
	}

	void OnDestroy()
	{

	}
}
