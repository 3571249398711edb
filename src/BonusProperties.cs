using UnityEngine;

/// <summary>
/// One bonus of the level: its prefab, what it gives when picked up or activated, and when it drops.
/// </summary>
[System.Serializable]
public class BonusProperties
{
	public string name;
	public BonusType bonusType;
	public bool isEnabled;

	public GameObject bonus;
	public GameObject superPrefab;			// бомба, вспышка и т.п.
	public GameObject freezPerefabEffect;	// лёд на замороженной утке

	// выдача за убийство
	public GameObject giveForKillOf;		// null - за любую утку
	public bool isDefault;
	public float defaultBonusRate;			// шанс в процентах (1..100)

	public bool isActivationFromSlot;
	public bool isForCollection;
	public float bonusActiveDuringSeconds;

	public bool isGiveCoins;
	public int coinsAmount;
	public bool isGiveSeconds;
	public float giveSecondsAmount;
	public int increaseFoxLife;
	public int increaseMaxCoinsInLevel;
	public bool isFreezingUnits;
	public bool isMagnitingCoins;
	public bool isMakeCoinsDouble;
	public bool isProtection;
	public bool isSlowDown;
	public int slowDownIn;					// во сколько раз замедлить уток
	public bool isSuperWeponFlashBombEtc;
}
