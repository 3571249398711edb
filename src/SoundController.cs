using UnityEngine;
using System.Linq;

/// <summary>
/// Enum values are implicit and sequential, so adding or reordering entries changes the numbers
/// after them.
/// </summary>
public enum AudioEffect_: int
{
	effect_buttonPress,
	
	//bonus
	effect_activateBonusGreenClock,
	effect_activateBonusBlueClock,
	effect_activateBonusRedClock,

	//dynamit
	effect_explodeSmallDinamite,
	effect_explodeGrenade,
	effect_explodeBigDinamite,

	//well
	effect_wellButtonBack,
	effect_wellHelpOn,
	effect_wellHelpOff,
	effect_wellSpin,
	effect_wellCoinsFlow,

	//winter
	effect_winterOpenBox, //открытие ящика в зимнем мире
	effect_winterWin, //победное чмоканье зимнего мира
	effect_winterFoxHappy, //лиса счастлива
	effect_winterLose, //лиса разочарована
	effect_winterCoinsUpFlow, //полет монеток вверх
	effect_winterCoinsDownFlow, //полет монеток вниз

	//space
	effect_spaceBucketOpen, //корзин
	effect_spaceCristall, //кристалл
	effect_spaceStones, //камни
	effect_spaceLight, //свет

	//settings
	effect_settingsMenuShow, //settingmenu show
	//all button tap from setting menu
	effect_settingButtonTap, //settingmenu tap button

	//granny
	effect_grannyRoomGrannyPhrase, //granny
	effect_grannyRoomButtonPress, //tap all
	effect_mapButtonPress, //tap all

	//level complete
	effect_levelCompleteSuccses,
	effect_levelCompleteFail,
	effect_levelCompleteStar,
	effect_levelCompleCoinFlow,
	effect_levelComplePointsFlow,
	effect_levelCompleGrammaRecord,
	effect_levelCompleNewHiScore,
	effect_levelCompleButtonCubes, //пуск кубов - при выиграше
	effect_levelCompleShareButtons, //тап по соц. кнопкам

	//shop
	effect_shopButtunBuy,
	effect_shopButtunEquip,
	effect_shopButtunTop,
	effect_shopBonusShow, //стрелка влево вправо при открытии и закрытии бонуса
	effect_shopBonusHide, //стрелка влево вправо при открытии и закрытии бонуса
	effect_shopTutorial, //подсказки магазина
	effect_shopMoneyPopup, //т.е. retun - закрытие
	effect_shopAfterBuy, //фанфар после покупки
	effect_shopStartMove,
	effect_shopButtonBuyItem,

	//popup
	effect_popupShow, //баннер появления попапов

	effect_questComplete, //подлетает полоска на квесте, когда выпаолняется квест

	effect_robotFire,//эфэфэкт робота стреляет
	effect_robotSrart, //зафеэкт робота стартует

	effect_explodeSmall, //просто взрыв
}
/// <summary>
/// Duck sound effects, kept apart from AudioEffect_ and numbered from 0.
/// </summary>
public enum AudioEffect2_: int
{
	effect2_duckExplode, //взрыв утки
	effect2_duckFail, //утка пролетела
	effect2_duckDeath, //утка умерла - без крылась
	effect2_angryDuckAttack, //злая утка атакует
}
