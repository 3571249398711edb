/*
 * Treats the name-sorted transforms under this object as a path and returns, for a given x, the
 * point on it found by linear interpolation. The point list is rebuilt on Start, whenever the
 * child count changes, and once time accumulated in OnDrawGizmos reaches interval. OnDrawGizmos
 * also draws lines between consecutive points in color.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;


public class UnitPathY : MonoBehaviour
{
    public bool isTopWay = false;
    public Color color = Color.red;
    float interval = 2.5f;
    Transform[] points;
    int pointNum;
    float totalTime = 0;

    // Use this for initialization


    void Start()
    {
        RefreshDebugLines();
    }

    void Update()
    {

    }
	
    /// <summary>
    /// Finds the segment whose x range holds x, including its start but not its end, and
    /// interpolates y and z along it; k is the negative fraction of the segment left after x. For
    /// points (0,0,0) and (10,20,0) with x = 5: dX = -10, dX2 = 5, k = -0.5, and y = 20 + 20 * -0.5
    /// = 10. Points must rise in x in name order, and any x outside every segment returns the zero
    /// vector.
    /// </summary>
    public Vector3 GetCoordinates(float x)
    {
        //find two points
        for (uint i = 0; i < points.Length - 1; i++)
        {
            if (x >= points[i].position.x && x < points[i + 1].position.x)
            {
                float dX = (points[i].position.x - points[i + 1].position.x);
                float dX2 = (points[i + 1].position.x - x);
                float k = dX2/dX;
              
                float y = points[i + 1].position.y + (points[i + 1].position.y - points[i].position.y) * k;
                float z = points[i + 1].position.z + (points[i + 1].position.z - points[i].position.z) * k;
                return new Vector3(x, y, z);
            }
        }


        return new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Collects every active descendant Transform, drops the object's own one, and sorts by name
    /// with string comparison, so "P10" comes before "P2".
    /// </summary>
    Transform[] GetTransforms(GameObject _pointsConteiner)
    {

        if (_pointsConteiner != null)
        {
            // get all waypoints from conteiner and sort them
            var transforms = new List<Component>(_pointsConteiner.GetComponentsInChildren(typeof(Transform)));
            var vectorTransform = transforms.ConvertAll(c => (Transform)c);
            vectorTransform.Remove(_pointsConteiner.transform);
            vectorTransform.Sort(delegate(Transform a, Transform b) { return a.name.CompareTo(b.name); });

            return vectorTransform.ToArray();
        }
        else
        {
            return null;
        }

    }

    void OnDrawGizmos()
    {
        if (transform.childCount != pointNum)
            RefreshDebugLines();
        if (points.Length > 1)
        for (uint i = 0; i < points.Length - 1; i++)
        {
            Debug.DrawLine(points[i].position, points[i + 1].position, color);
        }

        totalTime += Time.deltaTime;
        if (totalTime < interval)
            return;

        RefreshDebugLines();
    }

    void RefreshDebugLines()
    {
        points = GetTransforms(this.gameObject);
        pointNum = transform.childCount;
    }
}
