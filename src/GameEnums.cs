/*
 * Shared enums for bonuses, shop items and slots, robots, weapon status, tutorial hints, menu
 * scenes, buttons, backgrounds and jump directions. All are int-backed. Members without an
 * explicit value count up from the previous one, starting at 0, so inserting or reordering members
 * shifts every later number, including values already cast to or stored as int.
 */
using UnityEngine;

public enum BonusCategory : int
{
	BonusCategory_none,
	BonusCategory_coin,
	BonusCategory_artefact,
	BonusCategory_bonus,
	BonusCategory_carcass,
}

/// <summary>
/// bonus_none is 0 and bonus_nacked, the last member, is 34.
/// </summary>
public enum BonusType : int
{
	bonus_none,
	bonus_coin,
	bonus_fish,
	bonus_postmanBag,
	bonus_honeyPot,
	bonus_tomato,
	bonus_nackedWhite,
	bonus_nackedHalfBald,
	bonus_nackedBald,
	bonus_nackedBlack,
	bonus_magnet,
	bonus_slowDownG,
	bonus_slowDownB,
	bonus_slowDownR,
	bonus_dynamite,
	bonus_dynamitePackGreen,
	bonus_dynamitePackRed,
	bonus_healthSmall,
	bonus_healthMiddle,
	bonus_healthBig,
	bonus_shield,
	bonus_cap,
	bonus_propeller,
	bonus_sledge,
	bonus_crystall,
	bonus_drill,
	bonus_turbine,
	bonus_grenade,
	bonus_clock_green,
	bonus_clock_blue,
	bonus_clock_red,
	bonus_moneyBag_farm,
	bonus_moneyBag_winter,
	bonus_moneyBag_space,
	bonus_nacked,
}

public enum MESSAGE_BOX_LEVEL_SHOP_TYPE : int
{
	NO_FREE_SLOTS,
	NO_WEAPON,
	NO_ITEMS,
}

public enum Robot_types : int
{
	Wooden_robot,
	Iron_robot,
	Purple_robot,
	Pulemet_robot,
	Fire_robot,
	Freez_robot,
	Electro_robot,
}

public enum SHOP_ITEMS_EVENT : int
{
	UNLOCK,
	BUY,
	FAST_REPEAR,
	GET,
	UPDATE,
}

public enum SHOP_ITEMTYPE : int
{
	WEAPON,
	BONUS,
	ROBOT,
	PACK,
	MONEY,
	/// <summary>
	/// NONE is 5 here, unlike SLOT_ITEM_TYPE.none and BonusCategory_none, which are 0.
	/// </summary>
	NONE,
}

public enum SLOT_ITEM_TYPE : int
{
	none,
	bonus,
	robot,
	weapon,
}

/// <summary>
/// Hint numbers of TutorialHelper.ShowTutorial (texts TUTORIAL_NN of the space bucket level).
/// </summary>
public enum TutorialMessageID : int
{
	MSG_SPACE_START = 300,
	MSG_SPACE_NEXT_BUTTONS = 301,
}

/// <summary>
/// NONE_WEAPON_STATUS (0) is no valid status; AVAILABLE is the highest stored value.
/// </summary>
public enum WEAPON_STATUS : int
{
	NONE_WEAPON_STATUS = 0,
	LOCKED = 1,
	NEED_BUY,
	BUY,
	UPGRADE,
	AVAILABLE,
}

/// <summary>
/// Exit result of winter_bonus_level_01.Exit: 0 is leaving by the home button, with no result.
/// </summary>
public enum WinterBonusLevelSelectedObject : int
{
	BONUS_LEVEL_OBJECT_HOME = 0,
}

public enum _BackGroundsTypes : int
{
	/// <summary>
	/// Starts at 1, so 0 is not a member; bgNone is 5.
	/// </summary>
	bgMain = 1,
	bgWorkShop,
	bgSimple,
	bgTrophy,
	bgNone,
}

public enum _ButtonTypes : int
{
	buttonBack = 1,
	buttonShop,
	buttonVideo,
	buttonSettings,
	buttonCampain,
	buttonReplay,
	buttonForward,
	buttonTrophy,
	/// <summary>
	/// buttonNone is 9, placed between buttonTrophy (8) and buttonFB (10) rather than at the end.
	/// </summary>
	buttonNone,
	buttonFB,
	buttonTW,
	buttonCRISTALL,
	buttonFB2,
	buttonTW2,
	buttonGC,
}

public enum _JumpDirection : int
{
	/// <summary>
	/// Runs 1 to 4: down, up, left, right.
	/// </summary>
	down = 1,
	up,
	left,
	right,
}

public enum _MenuScenes : int
{
	/// <summary>
	/// noneMenu is 0 and mapsMenu is 11.
	/// </summary>
	noneMenu,
	mainMenu,
	settingsMenu,
	videoMenu,
	bonusMenu,
	selectLevelMenu,
	briefingMenu,
	shopMenu,
	levelCompleteMenu,
	locationSelectMenu,
	trophyMenu,
	mapsMenu,
}
