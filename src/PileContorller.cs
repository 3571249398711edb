/*
 * Piles of bonuses that are tapped to activate one bonus at a time, plus a lazily created
 * singleton registry of every pile. Each BonusPile registers itself on Start and takes its scale,
 * tag and bonus type from the first bonus added. It also swaps its sprite to an atlas frame named
 * after the pile count and the ground tag. A tap activates the first bonus; when the pile empties,
 * it unregisters, fires CleanNotify and destroys itself. The registry can find the nearest pile,
 * destroy all piles, or drain piles of one type through touchDownOutside.
 */
using UnityEngine;
using System.Collections.Generic;


public class BonusPile : touchableItem
{
	public delegate void CleanNotifyDelegate();
	public CleanNotifyDelegate CleanNotify;
	
	public BonusType bonusType;
	
	List<Bonus> bonusesInPile = null;
	
	string spriteCleanName = string.Empty;
	
	// Use this for initialization
	void Start ()
	{
		PileContorller.instance.AddPile(this);
	}
	
	public int AddBonusIntoPile(Bonus b)
	{
		return AddBonusIntoPile(b, null);
	}
	
	public int AddBonusIntoPile(Bonus b, string _tag)
	{
		// Only the first bonus added sets up the pile; later bonuses keep the first one's scale,
		// tag and bonusType.
		if(bonusesInPile == null)
		{
			bonusesInPile = new List<Bonus>(10);
			//сохраняем скейл стартового
			transform.localScale = b.transform.localScale;
			
			//запоминаем какие спрайты нам использовать для треша : на земле или на траве
			tag = _tag;
			
			bonusType = b.props.bonusType;
		}
		
		bonusesInPile.Add(b);
		
		if(spriteComponent != null)
		{
			exSprite bonusSprite = b.gameObject.GetComponent<exSprite>();
			
			// The base frame name comes from the incoming bonus's sprite; if no count-specific
			// frame exists (-1), the bonus's own frame is used instead.
			spriteCleanName = bonusSprite.atlas.elements[bonusSprite.index].name;
			int newIndex = bonusSprite.atlas.GetIndexByName(count2string(_tag));
			
			spriteComponent.SetSprite(bonusSprite.atlas, (newIndex == -1) ? bonusSprite.index : newIndex, false);
			spriteComponent.useTextureOffset = bonusSprite.useTextureOffset;
			spriteComponent.offset = bonusSprite.offset;
		}
		return bonusesInPile.Count;
	}
	
	/// <summary>
	/// Builds an atlas frame name from the base name, a two-digit count capped at 4 for coin and 3
	/// otherwise, and a suffix from the tag. For example, coin with 6 bonuses and a tag containing
	/// grass gives coin-04_on-grass.
	/// </summary>
	string count2string(string tag)
	{
		string result = spriteCleanName;
		if(spriteCleanName == "coin")
		{
			result += string.Format("-{0:00}", (bonusesInPile.Count > 4)?4:bonusesInPile.Count);
		}
		else
			result += string.Format("-{0:00}", (bonusesInPile.Count > 3)?3:bonusesInPile.Count);
		
		// A null tag yields the name with the count but no suffix.
		if(tag == null)
			return result;
		if(tag.Contains("grass"))
			result+="_on-grass";
		else
		if(tag.Contains("roof"))
			result+="_on-grass";
		else
			if(tag.Contains("ground"))
				result+="_on-ground";
		return result;
	}
	
	protected override void touchUp()
	{
	}
	
	protected override void touchDown()
	{
		touchDown(false, false);
	}
	
	void touchDown(bool touchByRobot = false, bool dontPlaySound = false)
	{
		if(bonusesInPile == null)
			return;
		
		
		if(bonusesInPile.Count > 0)
		{
			// Bonuses that activate from a slot need BonusDuplicator to accept them first; on
			// refusal the pile shakes and keeps the bonus.
			if(bonusesInPile[0].props.isActivationFromSlot)
			{
				if(!BonusDuplicator.AddBonusToSlot(bonusesInPile[0]))
				{
					iTween.ShakeRotation(gameObject, new Vector3(0, 0, 50), 0.5f);
					return;
				}
			}
			
			bonusesInPile[0].preActivateBonus(false, touchByRobot, dontPlaySound);
			bonusesInPile.RemoveAt(0);
			
			//поменять текстуру
			if(spriteComponent != null && bonusesInPile.Count > 0)
			{
				// Refreshes the frame for the smaller count; this is skipped when the pile is
				// empty because the pile is about to be destroyed.
				spriteComponent.SetSprite(spriteComponent.atlas, 
					spriteComponent.atlas.GetIndexByName(count2string(tag))
					, false);
			}
		}
		
		// Also reached when the list exists but is already empty, so touching an empty pile still
		// unregisters and destroys it.
		if(bonusesInPile.Count == 0)
		{
			PileContorller.instance.RemovePile(this);
			if(CleanNotify != null)
			{
				CleanNotify();
			}
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Triggers a tap from other code and returns how many bonuses remain; after the emptying call
	/// the object is only scheduled for destruction, so the count read here is 0.
	/// </summary>
	public int touchDownOutside(bool touchByRobot = false, bool dontPlaySound = false)
	{
		touchDown(touchByRobot, dontPlaySound);
		return bonusesInPile.Count;
	}
}



public class PileContorller
{
	
	
	/// <summary>
	/// Created on first access to instance and not reset here, so piles stay listed until
	/// RemovePile or RemoveAll runs.
	/// </summary>
	private static PileContorller _instance;
	
	public List<BonusPile> pilesInLevel = new List<BonusPile>(10);
	
	public static PileContorller instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new PileContorller();
			}
			return _instance;
		}
	}
	
	
	public int AddPile(BonusPile p)
	{
		pilesInLevel.Add(p);
		return pilesInLevel.Count;
	}
	
	public int RemovePile(BonusPile p)
	{
		pilesInLevel.Remove(p);
		return pilesInLevel.Count;
	}
	
	/// <summary>
	/// Destroys every listed pile's object, logs any exception instead of rethrowing it, then
	/// empties the list and returns 0.
	/// </summary>
	public int RemoveAll()
	{
        try
        {
            for (int i = 0; i < pilesInLevel.Count; i++)
            {
                // Unity's overloaded null check also skips piles whose objects were already
                // destroyed.
                if (pilesInLevel[i] != null && pilesInLevel[i].gameObject != null)
                {
                    MonoBehaviour.Destroy(pilesInLevel[i].gameObject);
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("!!! " + e.Message);
        }

        pilesInLevel.Clear();
        return 0;
	}
	
	
	public BonusPile GetNearestPile(Transform trFrom)
	{
		return GetNearestPile(trFrom.position);
	}
	
	/// <summary>
	/// Linear scan by world distance; on a tie the earlier pile wins, because only a strictly
	/// smaller distance replaces the result.
	/// </summary>
	public BonusPile GetNearestPile(Vector3 v3From)
	{
		if(pilesInLevel == null || pilesInLevel.Count == 0)
			return null;
		
		if(pilesInLevel.Count ==1)
			return pilesInLevel[0];
		
		float minDist = Vector3.Distance(v3From, pilesInLevel[0].transform.position);
		BonusPile result = pilesInLevel[0];
		foreach(BonusPile bp in pilesInLevel)
		{
			float templ = Vector3.Distance(v3From, bp.transform.position);
			if(templ < minDist)
			{
				minDist = templ;
				result = bp;
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Drains every pile of withType, or every pile for bonus_none, and returns how many touches
	/// were issued; only the very first touch plays sound.
	/// </summary>
	public int CollectAllBonusses(BonusType withType = BonusType.bonus_none) //collects all bonusses
	{
		if(pilesInLevel == null || pilesInLevel.Count == 0)
			return 0;
		
		int result = 0;
		
		List<BonusPile> neededPiles = null;
		// Both branches work on a new list, which matters because emptied piles remove themselves
		// from pilesInLevel during the loop.
		if(withType != BonusType.bonus_none)
			neededPiles = pilesInLevel.FindAll(delegate(BonusPile bp) { return bp.bonusType == withType; });
		else
			neededPiles = new List<BonusPile>(pilesInLevel);
		
		if(neededPiles == null)
			return 0;
		
		int curNumberBonus = 1;
		for(int i = 0;i < neededPiles.Count; i++)
		{
			int prevNumberBonus = int.MaxValue;
			do{

				if(result == 0)
				{
					curNumberBonus = neededPiles[i].touchDownOutside(false, false);
				}
				else
				{
					curNumberBonus = neededPiles[i].touchDownOutside(false, true);
				}
				result++;
				// Stops when a touch does not shrink the pile, such as a slot refusal, so the loop
				// cannot spin forever; that failed touch is still counted. A pile of 3 returns 2,
				// 1, 0 and adds 3.
				if(curNumberBonus >= prevNumberBonus)
					break;
				prevNumberBonus = curNumberBonus;
			
			}while(curNumberBonus > 0);
		}
		
		return result;
	}
	
	long PrintDeltaTime(long fromStart)
	{
		long delta = TimeStampNow();
		Debug.Log("now - " + delta + " from - " + fromStart);
		Debug.Log("Delta Time is - " + (delta - fromStart).ToString());
		return delta;
	}
	
	long TimeStampNow()
	{
		// Tick difference from 1970 converted to whole seconds at 10,000,000 ticks per second.
		long ticks = System.DateTime.UtcNow.Ticks - System.DateTime.Parse("01/01/1970 00:00:00").Ticks;
		ticks /= 10000000; //Convert windows ticks to seconds
		
		return ticks;
	}
}
