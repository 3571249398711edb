using UnityEngine;

/// <summary>
/// Clouds drift left to right forever. fTime[i] is the full crossing time of cloud i and must be at
/// least as long as _goSky.
/// </summary>
public class BackGroundsClouds_script : MonoBehaviour 
{	
	public float[] fTime;
	
	public GameObject[] _goSky;
	
	public void SetTextures(Texture2D texture)
	{
		for(int index = 0; index < _goSky.Length; ++index)
		{
			_goSky[index].renderer.material.mainTexture = texture;
		}
	}
	
	private void SkyMoveEnd(int id)
	{
		//Выставляем в стартовое положение
		float heightPanorame = 2.0f * Camera.main.orthographicSize;	
		// The scroll band is 1.5 times the visible width, so clouds enter and leave off screen.
		float widthPanorame = heightPanorame * Camera.main.aspect * 1.5f;
	
		// Puts the cloud just past the left edge, then starts the next pass.
		_goSky[id].transform.position = new Vector3((-widthPanorame / 2.0f) - _goSky[id].GetComponent<exSprite>().width / 2.0f, _goSky[id].transform.position.y, _goSky[id].transform.position.z);
		
		StartSky(id);
	}
	
	private void StartSky(int id)
	{
		float heightPanorame = 2.0f * Camera.main.orthographicSize;	
		float widthPanorame = heightPanorame * Camera.main.aspect * 1.5f;
		
		//Считаем расстояние, где нам будем стоять тучка
		float realDistance = -_goSky[id].transform.position.x + widthPanorame + _goSky[id].GetComponent<exSprite>().width / 2.0f;
		
		//Зная общее расстояние, определяем скорость
		float fullDistance = widthPanorame + _goSky[id].GetComponent<exSprite>().width / 2.0f;
		
		//Скорость вычислится по формуле fullDistance - это fTime
		//Мы определяем то, насколько нам нужно потратить времени
		float moveTime = realDistance * fTime[id] / fullDistance;
		
		//Растягиваем тучку
		iTween.MoveTo(_goSky[id], iTween.Hash("time", moveTime, "islocal", true, "x", widthPanorame / 2.0f + _goSky[id].GetComponent<exSprite>().width / 2.0f, "easetype", "linear", "oncomplete", "SkyMoveEnd", "oncompletetarget", gameObject, "oncompleteparams", id));
	}
	
	public void StartSkyMove()
	{
		for(int i = 0; i < _goSky.Length; ++i)
		{
			_goSky[i].transform.renderer.enabled = true;
			StartSky(i);
		}	
	}
	
	public void StopSkyMove()
	{
		for(int i = 0; i < _goSky.Length; ++i)
		{
			_goSky[i].transform.renderer.enabled = false;
			iTween.Stop(_goSky[i]);
		}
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
