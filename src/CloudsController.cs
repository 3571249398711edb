/*
 * Once at least 0.0075 s has built up, moves each cloud by speed × 0.07, so speed 10 gives 0.7 per
 * tick. At most one tick runs per frame. Right-moving clouds past maxX wrap to minX at this
 * controller's z.
 */
using UnityEngine;

public class CloudsController : MonoBehaviour
{

	public CloudsProperties[] Clouds;

	public float minX = -2000;
	public float maxX = 2000;

	private float z;

	private float lastTime;

	void Start()
	{
		z = transform.position.z;
	}

	void Update()
	{
		lastTime += Time.deltaTime;
		if (lastTime < 0.0075f)
			return;
		lastTime = 0;

		foreach (var cloud in Clouds)
		{
			Transform transform = cloud.cloud.transform;
			float xStep = cloud.speed * 0.7f * 0.1f;
			transform.position = new Vector3(transform.position.x + xStep,
											 transform.position.y,
											 transform.position.z);
			if (xStep > 0)
			{
				if (transform.position.x > maxX)
				{
					transform.position = new Vector3(minX,
													 transform.position.y,
													 z);
				}
			}
		}
		
	}
}
