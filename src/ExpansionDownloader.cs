/*
 * Moves on to scene 1 once the main OBB expansion file exists. Start reads the expansion folder
 * and OBB paths from GooglePlayDownloader and loads the scene at once when the main file is
 * present. Otherwise it requests the download, and loadLevel polls every half second until the
 * main path appears. OnGUI only shows error labels.
 */
using UnityEngine;
using System.Collections;


public class ExpansionDownloader : MonoBehaviour
{
	
	private const int nextScene = 1;
	
	//проверить наличие
	//если есть - запустить первую сцену
	//если нет - запустить загрузку
	//когда основной файл появится - запустить 1ю сцену
	
	private string mainPath;
	private string patchPath;
	private string expPath;
	private bool downloadStarted;

	void Start()
	{
		expPath = GooglePlayDownloader.GetExpansionFilePath();
		mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
		patchPath = GooglePlayDownloader.GetPatchOBBPath(expPath);
		
		if(mainPath != null)
		{
			Application.LoadLevel(nextScene);
			return;
		}

		// Reached only with mainPath null, so this branch always runs and the download is always
		// requested here.
		if(mainPath == null || patchPath == null)
		{
			GooglePlayDownloader.FetchOBB();
			
			StartCoroutine(loadLevel());
		}
	}
	
	protected IEnumerator loadLevel()
	{
		do
		{
			yield return new WaitForSeconds(0.5f);
			mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
		}
		while(mainPath == null);
		
		Application.LoadLevel(nextScene);
	}
	
	void OnGUI()
	{
		if (!GooglePlayDownloader.RunningOnAndroid())
		{
			GUI.Label(new Rect(10, 10, Screen.width-10, 20), "Use GooglePlayDownloader only on Android device!");
			return;
		}
		
		if (expPath == null)
		{
			GUI.Label(new Rect(10, 20, Screen.width-10, 20), "External storage is not available!");
			return;
		}
	}
}
