/*
 * Shared enums for card suits and values, collectible item kinds, video pages, box materials,
 * outline modes and touch-test methods; none carry behaviour.
 */
using UnityEngine;

public enum cardType{
	/// <summary>
	/// At -1 this sits outside the 0..3 suit range.
	/// </summary>
	typeShit=-1,
	typeHearts=0,
	typeDiamonds=1,
	typeSpades=2,
	typeClubs=3
}

/// <summary>
/// Card values 2..14 (ace high) as in the texture names "BonusLevelWestern_Card_TT_VV"; 15 is the
/// two extra cards.
/// </summary>
public enum cardValue{
	type2=2,
	/// <summary>
	/// Values count up from type2, so type10 is 10, typeA 14 and typeJoker 15.
	/// </summary>
	type3,
	type4,
	type5,
	type6,
	type7,
	type8,
	type9,
	type10,
	typeJ,
	typeQ,
	typeK,
	typeA,
	typeJoker
}

public enum itemTypes{
	/// <summary>
	/// Being first, typeAny is 0, the enum default.
	/// </summary>
	typeAny,
	typeCoin,
	typeFeather,
	typeFish,
	typeShoe,
	typeAx,
	typeHoheyPot
}

public enum _VIDEO_PAGE{
	FERMA_MAIN,
	FERMA_WELL,
	FERMA_FIELD,
	FERMA_TELEPORT_WINTER,
	FERMA_HONEY,
	FERMA_TELEPORT_SPACE,
	FERMA_MUDAK,
	WINTER_MAIN,
	WINTER_SNOWMAN,
	WINTER_SNOWGUN,
	WINTER_ELECTRO,
	WINTER_GIFT,
	SPACE_MAIN,
	SPACE_CAVE,
	SPACE_WORMS,
	SPACE_COSMOGUN,
	SPACE_PROFESOR,
	MIDDLEAGE_MAIN//17
}
public enum _boxTypes{
	boxUnknown,
	boxWood,
	boxMetall,
	boxPaper
}
public enum _outlineType{
	outLineOff,
	outLineGrass,
	outLineGround,
	outLineRoof
}

public enum touchType{
	touchTestBy_none,
	touchTestBy_collider,
	touchTestBy_exSprite
}
