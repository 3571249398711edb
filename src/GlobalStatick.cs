/*
 * Static helpers for hit-testing sprites and collecting point transforms; isTouched tests a world
 * point against the rectangle getRectForSprite builds from the object's exSprite size, position
 * and scale.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public  class GlobalStatick : MonoBehaviour{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public static bool isTouched(GameObject obj, Vector3 touch)
    {
        return getRectForSprite(obj).Contains(touch);
    }

    /// <summary>
    /// Centers the rectangle on the transform position with size times the absolute scale, ignoring
    /// rotation; e.g. width 100, height 50, position (200,100), scale (-2,1) gives x 100, y 75,
    /// width 200, height 50.
    /// </summary>
    public static Rect getRectForSprite(GameObject item)
    {
        return new Rect(item.transform.position.x - ((item.GetComponent<exSprite>().width / 2) * Mathf.Abs(item.transform.localScale.x)),
           item.transform.position.y - ((item.GetComponent<exSprite>().height / 2) * Mathf.Abs(item.transform.localScale.y)),
           item.GetComponent<exSprite>().width * Mathf.Abs(item.transform.localScale.x),
           item.GetComponent<exSprite>().height * Mathf.Abs(item.transform.localScale.y));
    }

    /// <summary>
    /// Returns transforms of all descendants at any depth, minus the container itself; a null
    /// container gives null and a childless one an empty array.
    /// </summary>
    public static Transform[] GetTransforms(GameObject _pointsConteiner)
    {

        if (_pointsConteiner != null)
        {

            //берем из точек только трансформы, GetComponentsInChildren возвращает и контейнер тоже, потому его убираем
            var tarr = new List<Component>(_pointsConteiner.GetComponentsInChildren(typeof(Transform))); //вернет и корень
            var tlist = tarr.ConvertAll(c => (Transform)c);
            tlist.Remove(_pointsConteiner.transform);
            return tlist.ToArray();
        }
        return null;
    }

}
