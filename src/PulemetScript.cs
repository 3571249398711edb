using UnityEngine;

/// <summary>
/// Starts and stops the barrel and cartridge-belt sprite loops, skipping any part that is not
/// assigned.
/// </summary>
public class PulemetScript : MonoBehaviour {

	public exSpriteAnimation barrels;
	public exSpriteAnimation patrons;
	public PulemetFerma pulemetFerma;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnStop()
	{
		if(barrels != null)
		{
			barrels.Stop();
		}
		if(patrons != null)
		{
			patrons.Stop();
		}
	}

	void OnStart()
	{
		if(barrels != null)
		{
			barrels.Play("barrels");
		}
		if(patrons != null)
		{
			patrons.Play("patrons");
		}
	}
}
