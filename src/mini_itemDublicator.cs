/*
 * Runs the duck waves of the mini level. StartWaves launches waveCount waves timeBetweenWaves
 * seconds apart, and each wave animates a random window and spawns ducks at its x. Ducks go into
 * the static ducks list, which checkDuckFor scans for shots: a hit lowers health, and a kill shows
 * a bang, adds score and reports it. Start recreates the lists empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class mini_itemDublicator : MonoBehaviour
{
	public GameObject glassContainer;
	public GameObject spriteObject;
	public GameObject duckObjectPrefab;

	public GameObject leftCorner;
	public GameObject rightCorner;

	public GameObject lineY;

	public static List<GameObject> ducks;
	public static List<GameObject> items;

	private float lastGlassX = 0;
	private int wave = 0;
	int ducksInWave = 3;
	private float timeBetweenWaves = 9.0f;
	private int waveCount = 5;

	// Use this for initialization
	void Start ()
	{
		ducks = new List<GameObject>();
		items = new List<GameObject>();

		StartCoroutine("StartWaves");
	}

	/// <summary>
	/// With 5 waves 9 seconds apart, waves start at 0, 9, 18, 27 and 36 seconds. Each wave takes
	/// about 6.4 seconds (0.5 + 2 + 3 × 1.3), so waves do not overlap.
	/// </summary>
	IEnumerator StartWaves()
	{
		for(int i = 0; i < waveCount; i++)
		{
			wave++;
			StartCoroutine("waveWithDucks");
			yield return new WaitForSeconds(timeBetweenWaves);
		}
		yield break;
	}

	IEnumerator waveWithCrash()
	{
		StartGlassAnim();
		
		yield return new WaitForSeconds(0.8f);
		
		CreateNewItem();
	}

	IEnumerator waveWithDucks()
	{
		StartGlassAnim();
		
		yield return new WaitForSeconds(0.5f);

		// Called without isDuck, so it returns at once and nothing spawns here.
		CreateNewItem();

		yield return new WaitForSeconds(2.0f);
		
		for(int i = 0; i < ducksInWave; i++)
		{
			// The window animation must run first, because it sets lastGlassX, where CreateNewItem
			// puts the next duck.
			StartGlassAnim();
			
			yield return new WaitForSeconds(0.8f);

			CreateNewItem(true);
			
			yield return new WaitForSeconds(0.5f);
		}
		
		yield break;
	}

	void StartGlassAnim()
	{
		//собираем активные окна
		List<GameObject> activeGlasses = new List<GameObject>();

		// Only windows strictly between the two corner objects on x are candidates. At least one
		// is needed, since Random.Range over an empty list gives 0 and indexing it throws.
		for(int i = 0, count = glassContainer.transform.childCount; i < count; i++)
		{
			GameObject glass = glassContainer.transform.GetChild(i).gameObject;

			//проверяем по х
			if(glass.transform.position.x > leftCorner.transform.position.x)
			{
				if(glass.transform.position.x < rightCorner.transform.position.x)
				{
					activeGlasses.Add(glass);
				}
			}

		}

		//дальше выбираем рандомный
		int rnd = UnityEngine.Random.Range(0, activeGlasses.Count);

		//запутсим анимацию
		GameObject glassCo = activeGlasses[rnd];

		glassCo.GetComponent<exSpriteAnimation>().PlayDefault();

		//запомним последний используемый х
		lastGlassX = glassCo.transform.position.x;
	}
	
	public static GunTargetProps checkDuckFor(Vector3 vec, float power)
	{
		//create rect
		for(int i = 0; i < items.Count; i++)
		{
			GameObject currItem = items[i];
			
			// The rect starts a full width and height left of and below the position and spans
			// twice the scaled size, so it is centered only when the scale is 1.
			Rect itemRect = new Rect(currItem.transform.position.x - currItem.GetComponent<exSprite>().width,
			                         currItem.transform.position.y - currItem.GetComponent<exSprite>().height,
			                         currItem.GetComponent<exSprite>().width * Mathf.Abs(currItem.transform.localScale.x) * 2.0f,
			                         currItem.GetComponent<exSprite>().height * Mathf.Abs(currItem.transform.localScale.y) * 2.0f);
			
			//check
			if(itemRect.Contains(vec))
			{
				//дать отдачу
				currItem.rigidbody.velocity = new Vector3(UnityEngine.Random.Range(-1000, 1000), UnityEngine.Random.Range(0, 1000), 0);
			}
		}
		
		for(int i = 0; i < ducks.Count; i++)
		{
			GameObject currDuck = ducks[i];
			
			GameObject duck = ((GameObject)currDuck.gameObject);
			
			// Example: sprite width 100, scale 1, duck at x 500 gives a rect from 425 to 575,
			// which is 1.5 times the sprite width centered on the duck.
			float koefSizeFak = 1.5f;
			
			Rect duckRect = new Rect(duck.transform.position.x - duck.GetComponent<exSprite>().width / 2.0f * koefSizeFak,
			                         duck.transform.position.y - duck.GetComponent<exSprite>().height / 2.0f * koefSizeFak,
			                         duck.GetComponent<exSprite>().width * Mathf.Abs(duck.transform.localScale.x) * koefSizeFak,
			                         duck.GetComponent<exSprite>().height * Mathf.Abs(duck.transform.localScale.y) * koefSizeFak);

			DrawRect(duckRect);
			
			if(duckRect.Contains(vec))
			{
				mini_SimpleDuck miniDuck = duck.GetComponent<mini_SimpleDuck>();
				
				// A hit subtracts power. At zero or below the duck counts as killed, and
				// CreateBang destroys it; the remover's OnDestroy then drops it from ducks.
				miniDuck.Health -= power;
				
				if(miniDuck.Health > 0)
				{
					miniDuck.SetTapAnim();
				}
				else
				{
					//запомним
					currDuck.GetComponent<mini_itemOrDuckAutoRemover>().someOneKill = true;
					
					//показать бамкалку
					currDuck.GetComponent<mini_itemOrDuckAutoRemover>().CreateBang();

					//поднять очки
					TopPanel.addScore(miniDuck.score);
					GameCompleteController.DuckKilled(null, null, false);
					globalQuests.instance.AddKill("Flying_redFarfer", 1);
				}
			}
		}

		// Always returns null; hits act only through the side effects above.
		return null;
	}

	private static void DrawRect(Rect rect)
	{
		// Draws the rect outline at z -400 for 0.2 seconds in the Scene view, to show hit areas.
		Debug.DrawLine(new Vector3(rect.x, rect.y, -400.0f), new Vector3(rect.x, rect.y + rect.height, -400.0f), new Color(255, 0, 0, 255), 0.2f);

		Debug.DrawLine(new Vector3(rect.x + rect.width, rect.y, -400.0f), new Vector3(rect.x + rect.width, rect.y + rect.height, -400.0f), new Color(255, 0, 0, 255), 0.2f);
		
		Debug.DrawLine(new Vector3(rect.x, rect.y, -400.0f), new Vector3(rect.x + rect.width, rect.y, -400.0f), new Color(255, 0, 0, 255), 0.2f);

		Debug.DrawLine(new Vector3(rect.x, rect.y + rect.height, -400.0f), new Vector3(rect.x + rect.width, rect.y + rect.height, -400.0f), new Color(255, 0, 0, 255), 0.2f);
	}

	void CreateNewItem(bool isDuck = false)
	{
		if(isDuck != true)
		{
			return;
		}

		GameObject newItem = ((GameObject)Instantiate(duckObjectPrefab));

		//конечное положение - lastGlassX
		newItem.transform.position = new Vector3(lastGlassX, lineY.transform.position.y + 10, lineY.transform.position.z);


		newItem.GetComponent<mini_itemOrDuckAutoRemover>().wave = this.wave;

		ducks.Add(newItem);

		// A duck within 300 units of the left corner gets onlyToRight, and one within 300 units of
		// the right corner gets onlyToLeft.
		if(newItem.transform.position.x - leftCorner.transform.position.x < 300)
		{
			newItem.GetComponent<mini_SimpleDuck>().onlyToRight = true;
		}
		else if(rightCorner.transform.position.x - newItem.transform.position.x < 300)
		{
			newItem.GetComponent<mini_SimpleDuck>().onlyToLeft = true;
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
