/*
 * Builds the granny room's scrolling quest list. On start it asks globalQuests for every quest ID
 * and creates a description prefab for each quest it finds. Each row gets its quest data and is
 * stacked downward from a fixed start point inside scrollContainer. The finished list is handed to
 * the Scroling component.
 */
using System.Collections.Generic;
using UnityEngine;

public class GrannyMenu_camScript : MonoBehaviour {
	
	public GameObject _buttonBackGO;
	public GameObject scrollContainer;
	public GameObject _prefab_QuestDescription;
	
	List<GameObject> listQest;
	
	Vector3 startPOS;
	int beetsenDistanceY=235;

	void GenerateQest()
	{
		int[] allQID = globalQuests.instance.GetAllGlobalQuestIDs();
		if(allQID==null){
			return;
		}
		for(int i = 0;i<allQID.Length;i++){
			OneGLobalQuest infoGQ = globalQuests.instance.GetGlobalQuest(allQID[i]);
			if(infoGQ==null){continue;}
			GameObject quest = Instantiate(_prefab_QuestDescription) as GameObject;   
			quest.GetComponent<GrannyMenu_questDescription>().QuestInfo=infoGQ;
			quest.transform.position = startPOS;
			// Rows sit 235 units apart by index i, which also counts skipped null quests, so a
			// missing quest leaves a gap; e.g. i = 2 lands at y 255 - 470 = -215.
			quest.transform.position+=Vector3.down*(float)beetsenDistanceY*(float)i;
			quest.transform.parent = scrollContainer.transform;
			listQest.Add(quest);
			SpriteTexturesController.ChangeTexturesAllChild(quest);
		}
		GetComponent<Scroling>().SetArrayItems(listQest);
	}
	
	void ShowButtons()
	{
	}
	
	public void HideButtons()
	{
		_buttonBackGO.GetComponent<startJumper>().DoHide();
	}
	
	void Awake() {
		SpriteTexturesController.ChangeAllTexturesInScene();
	}
	
	// Use this for initialization
	void Start () {
		startPOS= new Vector3(185,225+30,-3);
		// The list must exist before GenerateQest adds rows to it.
		listQest=new List<GameObject>();
		GenerateQest();
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_grannyRoomGrannyPhrase);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
