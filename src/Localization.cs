/*
 * Keeps a static table of game and interface strings, each stored in six languages, and hands back
 * the one for the current language on request. Init fills a private dictionary from key to Text,
 * records the chosen language code in curLang and, when that code differs from the previous one,
 * raises LangChangeHandler once the table is complete. GetText runs Init itself on first use, then
 * picks a field of the stored Text by comparing curLang with six code fields, with English as the
 * fallback. A key that is absent is logged and returned unchanged. After the first build,
 * switching language needs Init with forceInit set, because an unforced call returns at once.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The class has only static members and no instance state. The table, the flag and curLang are
/// therefore shared by every caller in the process, and they last until the process ends or a
/// forced Init replaces the table.
/// </summary>
public class Localization  
{	
	/// <summary>
	/// Raised only at the end of Init, and only when the lang passed in differs from the value
	/// curLang held before the call. A forced rebuild with the same code raises nothing. Handlers
	/// get no arguments, so they read curLang or call GetText to fetch the new texts. The event is
	/// static, so each subscriber stays referenced from here until it removes itself. An object
	/// that subscribes should unsubscribe when it goes away.
	/// </summary>
	public static event NotyLangChange LangChangeHandler;
	/// <summary>
	/// Holds the code that GetText matches against EN, RU, UA, FR, DE and SP. It is null until the
	/// first Init runs. Because it is public and writable, code can assign it directly. That
	/// changes what GetText returns at once but raises no event. The next Init then measures its
	/// change against the assigned value: after curLang = "ru", a call to Init("ru", true) sees no
	/// change and calls no handler.
	/// </summary>
	public static string curLang;
		
	/// <summary>
	/// These key fields are static but neither const nor readonly, so any code can reassign them.
	/// Init reads their values when it builds the table, and callers read them when they look up a
	/// text. If a field is reassigned between those two moments, the stored key and the requested
	/// key differ. Lookups through that field then go to the not-found branch until a forced Init
	/// rebuilds the table under the new value.
	/// </summary>
	public static string TEST = "TEST";	
	public static string HELLO = "HELLO";
	
	/// <summary>
	/// For these keys the value spells the field name, so GetText(Localization.COINS) and
	/// GetText("COINS") reach the same entry. Going through the field means a misspelled name fails
	/// when the code is compiled. A misspelled literal only shows up at lookup time, as a logged
	/// key.
	/// </summary>
	public static string RELOADING_GUN = "RELOADING_GUN";
	public static string COINS = "COINS";
	public static string POINTS = "POINTS";
	public static string SECONDS = "SECONDS";
	public static string LIFE = "LIFE";
	
	public static string LEVEL_DONE = "LEVEL_DONE";
	
	/// <summary>
	/// This field holds "LEVEL_DONE_SUCSSES", the key of the success text added in Init. Lookups go
	/// by the value, not by the field name.
	/// </summary>
	public static string LEVEL_DONE_SUCSSES = "LEVEL_DONE_SUCSSES";
	/// <summary>
	/// This holds "LEVEL_DONE_FAIL", so looking up TIME_IS_UP returns the fail text.
	/// </summary>
	public static string TIME_IS_UP = "LEVEL_DONE_FAIL";
		
	/// <summary>
	/// Init stores this entry under the same string. It is a different key from
	/// "SHOP_DESCRIPTION_NO_SLOTS_HEADER", which has its own texts, so editing the texts of one
	/// entry leaves the other as it was.
	/// </summary>
	public static string NO_FREE_SLOT = "NO_FREE_SLOT";
	
	/// <summary>
	/// The value is "QUEST_DESCRIPTION_", trailing underscore included, and Init appends suffixes
	/// such as "1_1" to it, giving "QUEST_DESCRIPTION_1_1". A caller that builds a quest key has to
	/// start from this value. A key typed with the field's own spelling, such as
	/// "QUEST_DISCRIPTION_1_1", matches no entry and comes back from GetText as typed.
	/// </summary>
	public static string QUEST_DISCRIPTION = "QUEST_DESCRIPTION_";
	
	// LANGUAGES==============================================
	public static string RU = "ru";
	/// <summary>
	/// GetText compares curLang with these codes using ==, which for strings compares the
	/// characters exactly and case-sensitively. So "EN" or "Ru" match none of the six. Any
	/// unmatched code falls through to the English field, which is why a wrong letter case shows
	/// English text rather than an error.
	/// </summary>
	public static string EN = "en";
	/// <summary>
	/// The Ukrainian code is "ua". A language value such as "uk" matches none of the six exact
	/// strings, so GetText returns English text for it.
	/// </summary>
	public static string UA = "ua";
	public static string FR = "fr";
	public static string DE = "de";
	/// <summary>
	/// The Spanish code is "sp". Whatever supplies the language, including Config.getCurrentLang on
	/// the lazy path in GetText, must return exactly "sp" to get Spanish; "es" matches none of the
	/// six and yields English.
	/// </summary>
	public static string SP = "sp";
	//=======================================================	
	static Dictionary<string, Text> hash = new Dictionary<string, Text>();
	
	/// <summary>
	/// Set to true once Init starts a build. GetText tests it to decide whether the table must be
	/// built before any lookup. Init tests it to turn later unforced calls into no-ops. Nothing in
	/// the class sets it back to false.
	/// </summary>
	static bool inited = false;
	/// <summary>
	/// Builds the key-to-Text table and records lang as the current language. Without forceInit it
	/// runs once; a second call returns before touching curLang, even with a different code. With
	/// forceInit it discards the old table and rebuilds it. Trace: Init("en") builds and sets
	/// curLang to "en". Init("ru") then returns at once and curLang stays "en". Init("ru", true)
	/// rebuilds, sets curLang to "ru" and, since "en" != "ru", calls the handlers. Each forced call
	/// allocates a new dictionary and a new Text per entry, so it fits a settings change, not
	/// per-frame use.
	/// </summary>
	public static void Init(string lang="", bool forceInit=false)
	{
		// The early return skips the curLang update and the event as well as the build. Once the
		// table exists, a language change passed through an unforced call is silently ignored.
		if (inited && !forceInit) return;
		
		
		// Dictionary.Add throws ArgumentException for a key that is already present, so a rebuild
		// must start from an empty dictionary. Without this line, the first Add (HELLO) would
		// throw on the second pass. The class never hands the dictionary out, so replacing it
		// affects only lookups made here after the swap.
		if (forceInit)
			hash = new Dictionary<string, Text>();
		
		// The flag is set before any entry is added. If an Add throws partway through, for example
		// because two Config constants produce the same key, Init exits with the flag already true
		// and the table only partly filled. Later GetText calls then skip the build and report the
		// keys that were never reached as not found, until a forced Init runs.
		inited = true;
		// This comparison must run before curLang is overwritten on the next line. On the very
		// first call curLang is still null, so any non-null lang counts as a change: null compared
		// with "en" gives true. A forced rebuild that passes the code already held gives false,
		// and no handler runs.
		var isChanged = curLang!=lang;
		// The entries below do not depend on lang. Each Text receives all six strings, and GetText
		// picks one of its fields at read time using curLang. This assignment is what changes the
		// output; the rebuild that follows recreates the same entries.
		curLang = lang;
		// The six strings of an entry run English, Russian, Ukrainian, French, German and Spanish,
		// as the texts show. A new entry has to keep that order, because GetText reads a language
		// through the matching field of Text. Two swapped arguments would show one language's text
		// under the other language's code.
		hash.Add(HELLO,  new Text("Hello","Привет","Привіт", "Salut", "Hallo", "Hola"));		
		// An entry keyed through a field, like this one, is stored under that field's value at the
		// moment of the call. The literal-keyed entries further down are tied to no field and can
		// only be reached by repeating the literal exactly, case included, because the dictionary
		// uses the default ordinal, case-sensitive string comparer.
		hash.Add(RELOADING_GUN,  new Text("Reloading...","Перезарядка...", "Перезарядка...", "Recharge...", "Umladen...", "Recarga..."));
		// COINS, POINTS and SECONDS hold lower-case single words with no surrounding spaces, and
		// GetText returns them bare. A caller that shows something like "12 coins" supplies the
		// number and the space itself.
		hash.Add(COINS,  new Text("coins","монет", "монет", "monnaies", "Münzen", "Monedas"));
		hash.Add(POINTS, new Text("points", "очков", "балiв", "points", "Punkte", "Puntos"));
		hash.Add(SECONDS, new Text("seconds", "секунд", "секунд", "secondes", "Sekunden", "Segundos"));
		hash.Add(LIFE, new Text("health", "к здоровью", "здоров'я", "santé", "Lebenspunkte", "Salud"));
		
		// These two entries use literal keys. The LEVEL_DONE_SUCSSES and TIME_IS_UP fields hold
		// these same strings, so callers reach these texts through those fields or by passing
		// "LEVEL_DONE_SUCSSES" or "LEVEL_DONE_FAIL" exactly as written here.
		hash.Add("LEVEL_DONE_SUCSSES",  new Text("Well Done!","Уровень пройден!","Рівень завершено!", "Niveau passé!", "Gut gemacht!", "¡Nivel completado!"));
		hash.Add("LEVEL_DONE_FAIL",  new Text("Fail!","Уровень провален!","Рівень провалено!", "Niveau est raté!", "Pech gehabt!", "¡Nivel fallado!"));
		
		// Keyed through NO_FREE_SLOT, so a lookup through that field and a lookup with the literal
		// "NO_FREE_SLOT" reach this one entry. Adding a second entry under the same string
		// anywhere in this method would make Init throw on the later Add.
		hash.Add(NO_FREE_SLOT,  new Text("No free slots","Нет свободного слота","Немає вільного слота", "Pas de case libre", "Kein freier Slot", "No hay ranuras libres"));
		
		// No field names these two keys, so callers must pass "EXIT_DIALOG_TITLE" and
		// "EXIT_DIALOG_MESSAGE" exactly. A misspelled literal is not caught when the code is
		// compiled. GetText logs it through Config.Log and returns the misspelled key, which then
		// appears wherever the caller places the result.
		hash.Add("EXIT_DIALOG_TITLE",  new Text("Exit","Выход","Вихід", "Sortie", "Abmeldung", "Salida"));
		// GetText does no trimming or reformatting of stored strings. Spacing and punctuation,
		// such as the space before the French question mark, reach the caller exactly as typed in
		// these literals.
		hash.Add("EXIT_DIALOG_MESSAGE",  new Text("Are you sure you want to exit?","Вы уверены, что хотите выйти сейчас?","Ви впевнені, що бажаєте вийти зараз?", "Vous voulez sortir maintenant ?", "Ihr wollt jetzt hinausgehen?", "¿Queréis salir ahora?"));
		
		// The key is QUEST_DISCRIPTION's value plus the suffix: "QUEST_DESCRIPTION_" + "1_1" gives
		// "QUEST_DESCRIPTION_1_1". The tabs and line breaks inside the argument list are layout
		// only. What counts is that six strings follow in the usual language order.
		hash.Add(QUEST_DISCRIPTION+"1_1",  new Text		 ("Shoot 3 Ducks",									
																"Подстрели 3 утки",				
																"Підстріль 3 качки",			
																"Tire 3 canards", 				
																"Schieß 3 Enten",				
																"Dispara contra 3 Patos"));		
																
		// The target count is written into each string, not passed in as a value. If the goal of
		// this quest changes, all six literals still show "3" until they are edited together.
		hash.Add(QUEST_DISCRIPTION+"1_2",  new Text		 ("Collect 3 Coins",
																"Собери 3 монеты", 
																"Збери 3 монети",
																"Ramasse 3 monnaies",
																"Sammle 3 Münzen",
																"Recoge 3 Monedas"));
																
		// The six strings are identical to those stored under "QUEST_DESCRIPTION_5_2" further
		// down, but each key gets its own Text object. Editing one entry leaves the other
		// unchanged.
		hash.Add(QUEST_DISCRIPTION+"1_3",  new Text		 ("Shoot 10 Ducks", 
																"Подстрели 10 уток",
																"Підстріль 10 качок",
																"Tire 10 canards",
																"Schieß 10 Enten",
																"Dispara contra 10 Patos"));
												
		// The two numbers of a quest suffix are joined by an underscore and written without
		// padding, so this key is "QUEST_DESCRIPTION_2_1". The key is the only thing a lookup
		// uses; the text content plays no part in finding an entry.
		hash.Add(QUEST_DISCRIPTION+"2_1",  new Text		  ("Use Dynamite", 
																"Используй динамит",
																"Використовуй динаміт",
																"Utilise la dynamite",
																"Dynamit benutzen",
																"Usa la Dinamita"));
		
		hash.Add(QUEST_DISCRIPTION+"2_2",  new Text		  ("Collect 3 Dead Ducks",		
																"Собери 3 тушки",
																"Збери 3 тушки",
																"Ramasse 3 carcasses",
																"Sammle 3 Körper",
																"Recoge 3 Patos Muertos"));
		
		hash.Add(QUEST_DISCRIPTION+"2_3",  new Text		  ("Shoot 2 Pilots",			
																"Подстрели 2 пилота",
																"Підстріль 2 пілоти",
																"Tire 2 pilotes",
																"Schieß 2 Piloten",
																"Dispara contra 2 Pilotos"));
												
		
		// The strings after the first are aligned with tabs and spaces below the call. That
		// whitespace lies outside the quotes and changes nothing; only the characters between the
		// quotation marks become part of the stored text.
		hash.Add(QUEST_DISCRIPTION+"3_1", new Text		 ("Shoot 3 Pilots", 
															    "Подстрели 3 пилотов",
																"Підстріль 3 пілотів",
																"Tire 3 pilotes",
																"Schieß 3 Piloten",
																"Dispara contra 3 Pilotos"));						
		// From here on, the first string follows "new Text(" directly, without the gap used in the
		// entries above. The layout differs, but the resulting entries are built the same way.
		hash.Add(QUEST_DISCRIPTION+"3_2",  new Text("Shoot 3 Bullies",
															    "Подстрели 3 хулиганов",
																"Підстріль 3 хуліганів",
																"Tire 3 voyous",
																"Schieß 3 Schläger",
																"Dispara contra 3 Gamberros"));
		
		hash.Add(QUEST_DISCRIPTION+"3_3",  new Text("Shoot 25 Ducks",
															    "Подстрели 25 уток",
																"Підстріль 25 качок",
																"Tire 25 canards",
																"Schieß 25 Enten",
																"Dispara contra 25 Patos"));
		
	
		hash.Add(QUEST_DISCRIPTION+"4_1", new Text("Shoot 5 Grandmas",
															"Подстрели 5 хозяек",
															"Підстріль 5 господинь",
															"Tire 5 maîtresses",
															"Schieß 5 Tanten",
															"Dispara contra 5 Yayas"));
		
		hash.Add(QUEST_DISCRIPTION+"4_2",  new Text("Collect 4 Coins with Robot", 
															 "Собери 4 монет с помошью робота",
															 "Збери 4 монет з допомогою робота",
															 "Ramasse 4 monnaies à l'aide du robot",
															 "Sammle 4 Münzen mit dem Roboter",
															 "Recoge 4 Monedas con Robot"));
		
		hash.Add(QUEST_DISCRIPTION+"4_3",  new Text("Shoot 35 Ducks", 
															 "Подстрели 35 уток",
															 "Підстріль 35 качок",
															 "Tire 35 canards",
															 "Schieß 35 Enten",
															 "Dispara contra 35 Patos"));
		
	
		hash.Add(QUEST_DISCRIPTION+"5_1",  new Text("Shoot 5 Ducks", 
														"Подстрели 5 уток",
														"Підстріль 5 качок",
														"Tire 5 canards",
														"Schieß 5 Enten",
														"Dispara contra 5 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"5_2",  new Text("Shoot 10 Ducks",
														"Подстрели 10 уток",
														"Підстріль 10 качок",
														"Tire 10 canards",
														"Schieß 10 Enten",
														"Dispara contra 10 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"5_3",  new Text("Shoot 15 Ducks", 
														"Подстрели 15 уток",
														"Підстріль 15 качок",
														"Tire 15 canards",
														"Schieß 15 Enten",
														"Dispara contra 15 Patos"));
	
		hash.Add(QUEST_DISCRIPTION+"6_1",  new Text("Shoot 15 Ducks",
														"Подстрели 15 уток",
														"Підстріль 15 качок",
														"Tire 15 canards",
														"Schieß 15 Enten",
														"Dispara contra 15 Patos"));
		
		// Parentheses in these strings are plain characters. GetText applies no markup or
		// formatting, so "(Green Snail)" and its translations reach the caller exactly as typed.
		hash.Add(QUEST_DISCRIPTION+"6_2",  new Text("Use slowdown bonus (Green Snail)", 
															"Использовать бонус-замедлитель (зеленая улитка)", 
															"Використай бонус-уповільнювач (зелений равлик)", 
															"Utilise le retardeur (escargot vert)", 
															"Bonus-Bremser nutzen (grüne Schnecke)", 
															"Usa bono de desaceleración (Caracol Verde)"));
		
		hash.Add(QUEST_DISCRIPTION+""+"6_3",  new Text("Collect 7 Postman bags", 
															 "Собери 7 сумок почтальона",
															 "Збери 7 сумок листоноші",
															 "Ramasse 7 sacs du facteur",
															 "Sammle 7 Posttaschen",
															 "Recoge 7 Bolsas del Cartero"));
		
		hash.Add(QUEST_DISCRIPTION+"7_1",  new Text("Shoot 20 Ducks with Double Barrel",
															 "Подстрели 20 уток из двустволки",
															 "Підстріль 20 качок з двостволки",
															 "Tire 20 canards du fusil à deux canons",
															 "Schieß 20 Enten aus der Doppelflinte",
															 "Dispara contra 20 Patos con Escopeta de Dos Cañones"));
		
		hash.Add(QUEST_DISCRIPTION+"7_2",  new Text("Collect 7 Dead Ducks",  
															 "Собери 7 тушек",
															 "Збери 7 тушок",
															 "Ramasse 7 carcasses",
															 "Sammle 7 Körper",
															 "Recoge 7 Patos Muertos"));
		
		hash.Add(QUEST_DISCRIPTION+"7_3",  new Text("Shoot 3 Angry Ducks",  
															 "Подстрели 3 злых уток",
															 "Підстріль 3 злих качок",
															 "Tire 3 canards méchants",
															 "Schieß 3 böse Enten",
															 "Dispara contra 3 Patos Mosqueados"));
		
		hash.Add(QUEST_DISCRIPTION+"8_1",  new Text("Shoot 8 Flying Sweaters",
															 "Подстрели 8 летающих свитерков",
															 "Підстріль 8 летаючих светрiв",
															 "Tire 8 pulls volants",
															 "Schieß 8 fliegende Pullover",
															 "Dispara contra 8 Jerseyes Volantes"));
		
		hash.Add(QUEST_DISCRIPTION+"8_2",  new Text("Shoot 3 Yeti",  
															 "Подстрели 3 йети",
															 "Підстріль 3 йеті",
															 "Tire 3 yetis",
															 "Schieß 3 Yeti",
															 "Dispara contra 3 Yetis"));
		
		hash.Add(QUEST_DISCRIPTION+"8_3",  new Text("Shoot 25 Ducks",
															 "Подстрели 25 уток",
															 "Підстріль 25 качок",
															 "Tire 25 unités",
															 "Schieß 25 Units",
															 "Dispara contra 25 Unidades"));
		
		hash.Add(QUEST_DISCRIPTION+"9_1",  new Text("Shoot a Bear",
															 "Подстрели медведя",
															 "Підстріль ведмедя",
															 "Tire un ours",
															 "Schieß einen Bär",
															 "Disparar contra un Oso"));
		
		hash.Add(QUEST_DISCRIPTION+"9_2",  new Text("Open 2 Boxes",
															 "Открой 2 ящика",
															 "Відкрий 2 ящики",
															 "Ouvre 2 caisses",
															 "Öffne 2 Kasten",
															 "Abre 2 Cajas"));
		
		hash.Add(QUEST_DISCRIPTION+"9_3",  new Text("Shoot 30 Ducks",
															 "Подстрели 30 уток",
															 "Підстріль 30 качок",
															 "Tire 30 canards",
															 "Schieß 30 Enten",
															 "Dispara contra 30 Patos"));
		
		// Quest suffixes are written without leading zeros, so this key is
		// "QUEST_DESCRIPTION_10_1". A caller that pads the first number and asks for
		// "QUEST_DESCRIPTION_010_1" finds nothing and gets that padded key back from GetText.
		hash.Add(QUEST_DISCRIPTION+"10_1",  new Text("Shoot 3 Fatty",
															 "Подстрели 3 толстых",
															 "Підстріль 3 товстих",
															 "Tire 3 gros ",
															 "Schieß 3 Dicke",
															 "Dispara contra 3 Gordos"));
		
		hash.Add(QUEST_DISCRIPTION+"10_2",  new Text("Collect 15 Tomatoes",  
															 "Собери 15 помидор",
															 "Збери 15 помідор",
															 "Ramasse 15 tomates ",
															 "Sammle 15 Tomaten",
															 "Recoge 15 Tomates"));
		
		// "Shoot 30 Ducks" and its translations are repeated under several suffixes, among them
		// 9_3, 10_3, 12_3, 21_3, 22_3 and 23_3. Each copy is a separate entry, so a wording change
		// made in one of them leaves the others as they are.
		hash.Add(QUEST_DISCRIPTION+"10_3",  new Text("Shoot 30 Ducks",
															 "Подстрели 30 уток",
															 "Підстріль 30 качок",
															 "Tire 30 canards",
															 "Schieß 30 Enten",
															 "Dispara contra 30 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"11_1",  new Text("Shoot 10 Grandpa Ducks", 
															 "Подстрели 10 стариков",
															 "Підстріль 10 стариків",
															 "Tire 10 vieillards",
															 "Schieß 10 Opas",
															 "Dispara contra 10 Patos Viejos"));
		
		hash.Add(QUEST_DISCRIPTION+"11_2",  new Text("Shoot 7 Fat Ducks with Pump Action",
															 "Подстрели 7 толстых из дробовика",
															 "Підстріль 7 товстих з дробовика",
															 "Tire 7 gros du fusil à plombs",
															 "Schieß 7 Dicke aus der Flinte",
															 "Dispara contra 7 Patos Gordos con la Bomba"));
		
		hash.Add(QUEST_DISCRIPTION+"11_3",  new Text("Shoot 40 Ducks",
															 "Подстрели 40 уток",
															 "Підстріль 40 качок",
															 "Tire 40 canards",
															 "Schieß 40 Enten",
															 "Dispara contra 40 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"12_1",  new Text("Shoot 3 angry Grandpa Ducks",  
															 "Подстрели 3 злых стариков",
															 "Підстріль 3 злих старих качок",
															 "Tire 3 vieillards méchants",
															 "Schieß 3 böse Opas",
															 "Dispara contra 3 Patos Viejos Mosqueados"));
		
		hash.Add(QUEST_DISCRIPTION+"12_2",  new Text("Collect 7 Fish", 
															 "Собери 7 рыбешек",
															 "Збери 7 рибок",
															 "Ramasse 7 poissons ",
															 "Sammle 7 Fische",
															 "Recoge 7 Peces"));
		
		hash.Add(QUEST_DISCRIPTION+"12_3",  new Text("Shoot 30 Ducks",
															 "Подстрели 30 уток",
															 "Підстріль 30 качок",
															 "Tire 30 canards",
															 "Schieß 30 Enten",
															 "Dispara contra 30 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"13_1",  new Text("Shoot 5 Bee Keepers",
															 "Подстрели 5 пасечников",
															 "Підстріль 5 пасічників",
															 "Tire 5 abeilleurs",
															 "Schieß 5 Bienenzüchter",
															 "Dispara contra 5 Abejeros"));
		
		hash.Add(QUEST_DISCRIPTION+"13_2",  new Text("Shoot 10 Bee Keepers",
															 "Подстрели 10 пасечников",
															 "Підстріль 10 пасічників",
															 "Tire 10 apiculteurs",
															 "Schieß 10 Bienenzüchter",
															 "Dispara contra 10 Abejeros"));
		
		hash.Add(QUEST_DISCRIPTION+"13_3",  new Text("Shoot 15 Bee Keepers", 
															 "Подстрели 15 пасечников",
															 "Підстріль 15 пасічників",
															 "Tire 15 apiculteurs",
															 "Schieß 15 Bienenzüchter",
															 "Dispara contra 15 Abejeros"));
		
		hash.Add(QUEST_DISCRIPTION+"14_1",  new Text("Shoot 11 Fisher Ducks", 
															 "Подстрели 11 рыбаков",
															 "Підстріль 1 рибалок",
															 "Tire 11 pêcheurs",
															 "Schieß 11 Angler",
															 "Dispara contra 11 Patos Pescadores"));
		
		hash.Add(QUEST_DISCRIPTION+"14_2",  new Text("Collect 7 Dead Ducks", 
															 "Собери 7 тушек",
															 "Збери 7 тушок",
															 "Ramasse 7 carcasses",
															 "Sammle 7 Körper",
															 "Recoge 7 Patos Muertos"));
		
		hash.Add(QUEST_DISCRIPTION+"14_3",  new Text("Shoot 45 Ducks",  
															 "Подстрели 45 уток",
															 "Підстріль 45 качок",
															 "Tire 45 canards",
															 "Schieß 45 Enten",
															 "Dispara contra 45 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"15_1",  new Text("Collect 8 Honey pots",  
															 "Собери 8 горшков меда",
															 "Збери 8 горщиків меду",
															 "Ramasse 8 pots de miel",
															 "Sammle 8 Honigtöpfe",
															 "Recoge 8 Potes con Miel"));
		
		hash.Add(QUEST_DISCRIPTION+"15_2",  new Text("Shoot 5 Ducks with Robot", 
															 "Подстрели 5 уток с помошью робота",
															 "Підстріль 5 качок з допомогою робота",
															 "Tire 5 canards à l'aide du robot",
															 "Schieß 5 Enten mit dem Roboter",
															 "Dispara contra 5 Patos con Robot"));
		
		hash.Add(QUEST_DISCRIPTION+"15_3",  new Text("Shoot 50 Ducks", 
															 "Подстрели 50 уток",
															 "Підстріль 50 качок",
															 "Tire 50 canards",
															 "Schieß 50 Enten",
															 "Dispara contra 50 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"16_1",  new Text("Shoot 5 Flying Soldiers",
															 "Подстрели 5 летящих солдат",
															 "Підстріль 5 літаючих солдат",
															 "Tire 5 soldats volants",
															 "Schieß 5 fliegende Soldaten",
															 "Dispara contra 5 Soldados Volantes"));
		
		hash.Add(QUEST_DISCRIPTION+"16_2",  new Text("Shoot 8 Frigates",
															 "Подстрели 8 фрегатов",
															 "Підстріль 8 фрегатів",
															 "Tire 8 frégates",
															 "Schieß 8 Fregatten",
															 "Dispara contra 8 Fragatas"));
		
		hash.Add(QUEST_DISCRIPTION+"16_3",  new Text("Shoot 30 Units", 
															 "Подстрели 30 юнитов",
															 "Підстріль 30 юнiтiв",
															 "Tire 30 unités",
															 "Schieß 30 Units",
															 "Dispara contra 30 Unidades"));
		
		hash.Add(QUEST_DISCRIPTION+"17_1",  new Text("Shoot 12 Ducks with the Auto Pistol", 
															 "Подстрели 12 уток из автомата",
															 "Підстріль 12 качок з автомата",
															 "Tire 12 canards de la mitraillette",
															 "Schieß 12 Enten aus dem Sturmgewehr",
															 "Dispara contra 12 Patos con Pistola Automática"));
		
		hash.Add(QUEST_DISCRIPTION+"17_2",  new Text("Shoot 15 Flying Woodcutters",  
															 "Подстрели 15 летющих дровосеков",
															 "Підстріль 15 літаючих дроворубів",
															 "Tire 15 bûcherons volants",
															 "Schieß 15 fliegende Holzfäller",
															 "Dispara contra 15 Leñadores Volantes"));
		
		hash.Add(QUEST_DISCRIPTION+"17_3",  new Text("Shoot 60 Ducks",  
															 "Подстрели 60 уток",
															 "Підстріль 60 качок",
															 "Tire 60 canards",
															 "Schieß 60 Enten",
															 "Dispara contra 60 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"18_1",  new Text("Shoot 5 Teenagers",  
															 "Подстрели 5 тинейджеров",
															 "Підстріль 5 тінейджерів",
															 "Tire 5 adollescents",
															 "Schieß 5 Teenager",
															 "Dispara contra 5 Adolescentes"));
		
		hash.Add(QUEST_DISCRIPTION+"18_2",  new Text("Collect 15 Coins", 
															 "Собери 15 монет",
															 "Збери 15 монет",
															 "Ramasse 15 monnaies",
															 "Sammle 15 Münzen",
															 "Recoge 15 Monedas"));
		
		hash.Add(QUEST_DISCRIPTION+"18_3",  new Text("Shoot 50 Ducks",  
															 "Подстрели 50 уток",
															 "Підстріль 50 качок",
															 "Tire 50 canards",
															 "Schieß 50 Enten",
															 "Dispara contra 50 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"19_1",  new Text("Collect 10 Dead Ducks",
															 "Собери 10 тушек",
															 "Збери 10 тушок",
															 "Ramasse 10 carcasses",
															 "Sammle 10 Körper",
															 "Recoge 10 Patos Muertos"));
		
		hash.Add(QUEST_DISCRIPTION+"19_2",  new Text("Shoot 40 Ducks",  
															 "Подстрели 40 уток",
															 "Підстріль 40 качок",
															 "Tire 40 canards",
															 "Schieß 40 Enten",
															 "Dispara contra 40 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"19_3",  new Text("Shoot 80 Ducks", 
															 "Подстрели 80 уток",
															 "Підстріль 80 качок",
															 "Tire 80 canards",
															 "Schieß 80 Enten",
															 "Dispara contra 80 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"20_1",  new Text("Shoot the Boss", 
															 "Подстрели злого зигзага",
															 "Підстріль боса",
															 "Tire le zigzag méchant",
															 "Schieß den bösen Zickzack",
															 "Dispara contra el Jefe"));
		
		hash.Add(QUEST_DISCRIPTION+"20_2",  new Text("Open 5 Boxes", 
															 "Вскрой 5 ящиков",
															 "Розкрий 5 ящиків",
															 "Ouvre 5 caisses",
															 "Öffne 5 Kasten",
															 "Abre 5 Cajas"));
		
		hash.Add(QUEST_DISCRIPTION+"20_3",  new Text("Shoot 10 Bosses", 
															 "Подстрели злого зигзага 10 раз",
															 "Підстріль 10 босiв",
															 "Tire le zigzag méchant 10 fois",
															 "Schieß den bösen Zickzack 10 Mal",
															 "Dispara contra 10 Jefes"));
		
		hash.Add(QUEST_DISCRIPTION+"21_1",  new Text("Shoot 10 Flying Pompons",
								 							"Подстрели 10 летящих бумбонов",
															"Підстріль 10 літаючих бумбонiв",
															"Tire 10 pomponts volant ",
															"Schieß 10 fliegende Bummel",
															"Dispara contra 10 Pompones Volantes"));
		
		hash.Add(QUEST_DISCRIPTION+"21_2",  new Text("Shoot 9 Bad Asses", 
															 "Подстрели 9 плохишей",
															 "Підстріль 9 поганців",
															 "Tire 9 mauvais garçons",
															 "Schieß 9 Schurken",
															 "Dispara 9 contra los Malos"));
		
		hash.Add(QUEST_DISCRIPTION+"21_3",  new Text("Shoot 30 Ducks",  
															 "Подстрели 30 уток",
															 "Підстріль 30 качок",
															 "Tire 30 canards",
															 "Schieß 30 Enten",
															 "Dispara contra 30 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"22_1",  new Text("Shoot 20 Walking Ducks", 
															 "Подстрлеить 20 ходячих уток",
															 "Подстрлеить 20 ходячих качок",
															 "Tire 20 canards marchant ",
															 "Schieß 20 laufende Enten",
															 "Dispara contra 20 Patos que están paseando"));
		
		hash.Add(QUEST_DISCRIPTION+"22_2",  new Text("Collect 10 Hats",  
															 "Собери 10 шапок",
															 "Збери 10 шапок",
															 "Rammasse 10 bonnets",
															 "Sammle 10 Mützen",
															 "Recoge 10 Sombreros"));
		
		hash.Add(QUEST_DISCRIPTION+"22_3",  new Text("Shoot 30 Ducks", 
															 "Подстрели 30 уток",
															 "Підстріль 30 качок",
															 "Tire 30 canards",
															 "Schieß 30 Enten",
															 "Dispara contra 30 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"23_1",  new Text("Use Grenade",  
															 "Используй лимонку",
															 "Використай лимонку",
															 "Utilise une grenade ovoïde ",
															 "Granate benutzen",
															 "Usa Granada"));
		
		hash.Add(QUEST_DISCRIPTION+"23_2",  new Text("Shoot 8 Fat Ducks",  
															 "Подстрели 8 толстых",
															 "Підстріль 8 товстих",
															 "Tire 8 gros ",
															 "Schieß 8 Dicke",
															 "Dispara contra 8 Patos Gordos"));
		
		hash.Add(QUEST_DISCRIPTION+"23_3",  new Text("Shoot 30 Ducks",
															 "Подстрели 30 уток",
															 "Підстріль 30 качок",
															 "Tire 30 canards",
															 "Schieß 30 Enten",
															 "Dispara contra 30 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"24_1",  new Text("Shoot 20 Ducks", 
															 "Подстрели 20 уток",
															 "Підстріль 20 качок",
															 "Tire 20 canards",
															 "Schieß 20 Enten",
															 "Dispara contra 20 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"24_2",  new Text("Collect 10 Dead Ducks",   
															 "Собери 10 тушек",
															 "Збери 10 тушок",
															 "Ramasse 10 carcasses",
															 "Sammle 10 Körper",
															 "Recoge 10 patos muertos"));
		
		hash.Add(QUEST_DISCRIPTION+"24_3",  new Text("Shoot 5 Ducks by Robot", 
															 "Подстрели роботом 5 уток",
															 "Підстріль роботом 5 качок",
															 "Tire 5 canards avec le robot ",
															 "Schieß 5 Enten mit dem Roboter",
															 "Dispara contra 5 Patos con Robot"));
		
		hash.Add(QUEST_DISCRIPTION+"25_1",  new Text("Shoot 5 Angry Units",  
															 "Подстрели 5 злых юнитов",
															 "Підстріль 5 злих юнiтiв",
															 "Tire 5 unités méchantes",
															 "Schieß 5 böse Units",
															 "Dispara contra 5 Unidades Enfadadas"));
		
		hash.Add(QUEST_DISCRIPTION+"25_2",  new Text("Collect 3 Bonuses", 
															 "Собери 3 бонуса",
															 "Збери 3 бонуси",
															 "Ramasse 3 bonus",
															 "Sammle 3 Bonuse",
															 "Recoge 3 Bonos"));
		
		hash.Add(QUEST_DISCRIPTION+"25_3",  new Text("Shoot 9 Angry Units",  
															 "Подстрели 9 злых юнитов",
															 "Підстріль 9 злих юнiтiв",
															 "Tire 9 unités méchantes",
															 "Schieß 9 böse Units",
															 "Dispara contra 9 Unidades Enfadadas"));
		
		hash.Add(QUEST_DISCRIPTION+"26_1",  new Text("Shoot 10 Flying Ice Chopper",  
															 "Подстрели 10 летящих ледорубов",
															 "Підстріль 10 літаючих льодорубів",
															 "Tire 10 piolets volants",
															 "Schieß 10 fliegende Eispickel",
															 "Dispara contra 10 Pilotes Volantes"));
		
		hash.Add(QUEST_DISCRIPTION+"26_2",  new Text("Shoot Tractor",
															 "Подстрели трактор",
															 "Підстріль трактор",
															 "Tire le tracteur ",
															 "Schieß einen Traktor",
															 "Dispara contra Tractor"));
		
		hash.Add(QUEST_DISCRIPTION+"26_3",  new Text("Shoot 50 Ducks", 
															 "Подстрели 50 уток",
															 "Підстріль 50 качок",
															 "Tire 50 canards",
															 "Schieß 50 Enten",
															 "Dispara contra 50 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"27_1",  new Text("Collect 6 sledges",  
															 "Собери 6 санок",
															 "Збери 6 санчат",
															 "Ramasse 6 luges",
															 "Sammle 6 Schlitten",
															 "Recoge 6 Trineos"));
		
		hash.Add(QUEST_DISCRIPTION+"27_2",  new Text("Shoot 20 Walking Ducks", 
															 "Подстрели 20 ходячих уток",
															 "Підстріль 20 ходячих качок",
															 "Tire 20 canards marchants",
															 "Schieß 20 laufende Enten",
															 "Dispara contra 20 Patos que están caminando"));
		
		hash.Add(QUEST_DISCRIPTION+"27_3",  new Text("Collect 2 Boxes",
															 "Открой 2 ящика",
															 "Збери 2 ящики",
															 "Ouvre 2 caisses",
															 "Öffne 2 Kasten",
															 "Recoge 2 Cajas"));
		
		hash.Add(QUEST_DISCRIPTION+"28_1",  new Text("Use Shield", 
															 "Используй щит",
															 "Використай щит",
															 "Utilise l'écran",
															 "Schild nutzen",
															 "Usa Armadura"));
		
		hash.Add(QUEST_DISCRIPTION+"28_2",  new Text("Collect 20 coins",
															 "Собери 20 монет",
															 "Збери 20 монет",
															 "Ramasse 20 monnaies",
															 "Sammle 20 Münzen",
															 "Recoge 20 monedas"));
		
		hash.Add(QUEST_DISCRIPTION+"28_3",  new Text("Shoot 60 Ducks",
															 "Подстрели 60 уток",
															 "Підстріль 60 качок",
															 "Tire 60 canards",
															 "Schieß 60 Enten",
															 "Dispara contra 60 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"29_1",  new Text("Shoot 5 Angry Yeti",  
															 "Подстрели 5 злых йети",
															 "Підстріль 5 злих йеті",
															 "Tire 5 yetis méchants",
															 "Schieß 5 böse Yeti",
															 "Dispara contra 5 Yetis Enfadados"));
		
		hash.Add(QUEST_DISCRIPTION+"29_2",  new Text("Shoot 10 Angry Yeti", 
															 "Подстрели 10 злых йети",
															 "Підстріль 10 злих йеті",
															 "Tire 10 yetis méchants",
															 "Schieß 10 böse Yeti",
															 "Dispara contra 10 Yetis Enfadados"));
		
		hash.Add(QUEST_DISCRIPTION+"29_3",  new Text("Shoot Boss Yeti",  
															 "Подстрели главного йети",
															 "Підстріль головного йеті",
															 "Tire chef yeti",
															 "Schieß den Haupt-Yeti",
															 "Dispara contra Yeti Principal"));
		
		hash.Add(QUEST_DISCRIPTION+"30_1",  new Text("Open 2 boxes",  
															 "Открой 2 ящика",
															 "Відкрий 2 ящиків",
															 "Ouvre 2 caisses ",
															 "Öffne 2 Kasten",
															 "Recoge 2 Cajas"));
		
		hash.Add(QUEST_DISCRIPTION+"30_2",  new Text("Shoot 8 Yeti",  
															 "Подстрели 8 йети",
															 "Підстріль 8 йеті",
															 "Tire 8 yetis",
															 "Schieß 8 Yeti",
															 "Dispara contra 8 Yetis"));
		
		hash.Add(QUEST_DISCRIPTION+"30_3",  new Text("Shoot any 25 Units",
															 "Подстрели 25 любых юнитов",
															 "Підстріль 25 будь-яких юнiтiв",
															 "Tire 25 n'importe quelles unités",
															 "Schieß 25 beliebige Units",
															 "Dispara contra 25 Unidades"));
		
		hash.Add(QUEST_DISCRIPTION+"31_1",  new Text("Shoot 10 Angry Ducks",  
															 "Подстрели 10 злых уток",
															 "Підстріль 10 злих качок",
															 "Tire 10 canards méchants",
															 "Schieß 10 böse Enten",
															 "Dispara contra 10 Patos Mosqueados"));
		
		hash.Add(QUEST_DISCRIPTION+"31_2",  new Text("Shoot 5 Units by Robot",
															 "Подстрели 5 юнитов роботом",
															 "Підстріль 5 юнiтiв роботом",
															 "Tire 5 unités avec le robot",
															 "Schieß 5 Units mit dem Roboter",
															 "Dispara contra 5 Unidades con Robot"));
		
		hash.Add(QUEST_DISCRIPTION+"31_3",  new Text("Shoot any 30 Units",  
															 "Подстрели 30 любых юнитов",
															 "Підстріль 30 будь-яких юнiтiв",
															 "Tire 30 n'importe quelles unités",
															 "Schieß 30 beliebige Units",
															 "Dispara contra 30 Unidades"));
		
		hash.Add(QUEST_DISCRIPTION+"32_1",  new Text("Shoot 8 Planes",  
															 "Подстрели 8 самолетов",
															 "Підстріль 8 літаків",
															 "Tire 8 avions ",
															 "Schieß 8 Flugzeuge",
															 "Dispara contra 8 Aviones"));
		
		hash.Add(QUEST_DISCRIPTION+"32_2",  new Text("Shoot 20 Skiers", 
															 "Подстрели 20 лыжников",
															 "Підстріль 20 лижників",
															 "Tire 20 skieurs",
															 "Schieß 20 Skiläufer",
															 "Dispara contra 20 Esquiadores"));
		
		hash.Add(QUEST_DISCRIPTION+"32_3",  new Text("Shoot any 40 Ducks",  
															 "Подстрели 40 любых уток",
															 "Підстріль 40 будь-яких качок",
															 "Tire 40 n'importe quels canards",
															 "Schieß 40 beliebige Enten",
															 "Dispara contra 40 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"33_1",  new Text("Collect 5 propellers", 
															 "Собери 5 пропеллеров",
															 "Збери 5 пропелерів",
															 "Ramasse 5 hélices",
															 "Sammle 5 Propeller",
															 "Recoge 5 Hélices"));
		
		hash.Add(QUEST_DISCRIPTION+"33_2",  new Text("Shoot 30 Ducks with Lighting Gun", 
															 "Подстрели 30 уток из лайтингана",
															 "Підстріль 30 качок з лайтингана",
															 "Tire 30 canards avec le Lighting Gun",
															 "Schieß 30 Enten aus dem Lichtgewehr",
															 "Dispara contra 30 Patos con Pistola de Iluminación"));
		
		hash.Add(QUEST_DISCRIPTION+"33_3",  new Text("Shoot any 50 Units",
															 "Подстрели 50 любых юнитов",
															 "Підстріль 50 будь-яких юнiтiв",
															 "Tire 50 n'importe quelles unités",
															 "Schieß 50 beliebige Units",
															 "Dispara contra 50 Unidades"));
		
		hash.Add(QUEST_DISCRIPTION+"34_1",  new Text("Shoot 15 Walking Ducks",
															 "Подстрели 15 ходячих уток",
															 "Підстріль 15 ходячих качок",
															 "Tire 15 canards marchant ",
															 "Schieß 15 laufende Enten",
															 "Dispara contra 15 Patos que están caminando"));
		
		hash.Add(QUEST_DISCRIPTION+"34_2",  new Text("Collect 8 Dead Ducks", 
															 "Собери 8 тушек",
															 "Збери 8 тушок",
															 "Ramasse 8 carcasses",
															 "Sammle 8 Körper",
															 "Recoge 8 Patos Muertos"));
		
		hash.Add(QUEST_DISCRIPTION+"34_3",  new Text("Shoot any 30 Units", 
															 "Подстрели 30 любых юнитов",
															 "Підстріль 30 будь-яких юнiтiв",
															 "Tire 30 n'importe quelles unités",
															 "Schieß 30 beliebige Units",
															 "Dispara contra 30 Unidades"));
		
		hash.Add(QUEST_DISCRIPTION+"35_1",  new Text("Shoot 3 Planes",  
															 "Подстрели 3 самолета",
															 "Підстріль 3 літаки",
															 "Tire 3 avions",
															 "Schieß 3 Flugzeuge",
															 "Dispara contra 3 Aviones"));
		
		hash.Add(QUEST_DISCRIPTION+"35_2",  new Text("Collect 5 Boxes", 
															 "Открой 5 ящиков",
															 "Збери 5 ящиків",
															 "Ouvre 5 caisses ",
															 "Öffne 5 Kästen",
															 "Recoge 5 Cajas"));
		
		hash.Add(QUEST_DISCRIPTION+"35_3",  new Text("Shoot 6 Planes",  
															 "Подстрели 6 самолетов",
															 "Підстріль 6 літаків",
															 "Tire 6 avions ",
															 "Schieß 6 Flugzeuge",
															 "Dispara contra 6 Aviones"));
		
		hash.Add(QUEST_DISCRIPTION+"36_1",  new Text("Shoot 10 Flying Gunners", 
															 "Подстрели 10 летящих автоматчиков",
															 "Підстріль 10 літаючих автоматників",
															 "Tire 10 mitrailleurs volant ",
															 "Schieß 10 fliegende Schützen",
															 "Dispara contra 10 Artilleros Volantes"));
		
		hash.Add(QUEST_DISCRIPTION+"36_2",  new Text("Shoot 10 Soldiers", 
															 "Подстрели 10 солдат",
															 "Підстріль 10 солдат",
															 "Tire 10 soldats",
															 "Schieß 10 Soldaten",
															 "Dispara contra 10 Soldados"));
		
		hash.Add(QUEST_DISCRIPTION+"36_3",  new Text("Shoot any 50 Units", 
															 "Подстрели 50 любых юнитов",
															 "Підстріль 50 будь-яких юнiтiв",
															 "Tire 50 n'importe quelles unités",
															 "Schieß 50 beliebige Units",
															 "Dispara contra 50 Unidades"));
		
		hash.Add(QUEST_DISCRIPTION+"37_1",  new Text("Shoot 15 Flying Units", 
															 "Подстрели 15 летающих юнитов",
															 "Підстріль 15 літаючих юнiтiв",
															 "Tire 15 unités volant",
															 "Schieß 15 fliegende Units",
															 "Dispara contra 15 Unidades Volantes"));
		
		hash.Add(QUEST_DISCRIPTION+"37_2",  new Text("Collect 15 Dead Ducks", 
															 "Собери 15 тушек",
															 "Збери 15 тушок",
															 "Ramasse 15 carcasses",
															 "Sammle 15 Körper",
															 "Recoge 15 Patos Muertos"));
		
		hash.Add(QUEST_DISCRIPTION+"37_3",  new Text("Shoot 40 Units", 
															 "Подстрели 40 юнитов",
															 "Підстріль 40 юнiтiв",
															 "Tire 40 unités",
															 "Schieß 40 Units",
															 "Dispara contra 40 Unidades"));
		
		hash.Add(QUEST_DISCRIPTION+"38_1",  new Text("Shoot 5 Angry Units",  
															 "Подстрели 5 злых юнитов",
															 "Підстріль 5 злих юнiтiв",
															 "Tire 5 unités méchantes",
															 "Schieß 5 böse Units",
															 "Dispara contra 5 Unidades Enfadadas"));
		
		hash.Add(QUEST_DISCRIPTION+"38_2",  new Text("Use medicine chest",  
															 "Используй аптечку",
															 "Використай аптечку",
															 "Utilise la trousse de pharmacie ",
															 "Medizinkasten benutzen",
															 "Usa el Botiquín"));
		
		hash.Add(QUEST_DISCRIPTION+"38_3",  new Text("Shoot 30 Walking Ducks",  
															 "Подстрели 30 ходячих уток",
															 "Підстріль 30 ходячих качок",
															 "Tire 30 canards marchants",
															 "Schieß 30 laufende Enten",
															 "Dispara contra 30 Patos que están caminando"));
		
		hash.Add(QUEST_DISCRIPTION+"39_1",  new Text("Shoot 5 Units by Robot", 
															 "Подстрели 5 юнитов роботом",
															 "Підстріль 5 юнiтiв роботом",
															 "Tire 5 unités avec le robot",
															 "Schieß 5 Units mit dem Roboter",
															 "Dispara contra 5 Unidades con Robot"));
		
		hash.Add(QUEST_DISCRIPTION+"39_2",  new Text("Collect 5 Reactors",
															 "Собери 5 реакторов",
															 "Збери 5 реакторів",
															 "Ramasse 5 réacteurs",
															 "Sammle 5 Reaktoren",
															 "Recoge 5 Reactores"));
		
		hash.Add(QUEST_DISCRIPTION+"39_3",  new Text("Shoot 30 Walking Units",  
															 "Подстрели 30 летающих юнитов",
															 "Підстріль 30 літаючих юнiтiв",
															 "Tire 30 unités volant",
															 "Schieß 30 fliegende Units",
															 "Dispara contra 30 Unidades Volantes"));
		
		hash.Add(QUEST_DISCRIPTION+"40_1",  new Text("Shoot 5 Worms", 
															 "Подстрели 5 червей",
															 "Підстріль 5 черв'яків",
															 "Tire 5 vers",
															 "Schieß 5 Würmer",
															 "Dispara contra 5 Lombrices"));
		
		hash.Add(QUEST_DISCRIPTION+"40_2",  new Text("Shoot 10 Worms", 
															 "Подстрели 10 червей",
															 "Підстріль 10 черв'яків",
															 "Tire 10 vers",
															 "Schieß 10 Würmer",
															 "Dispara contra 10 Lombrices"));
		
		hash.Add(QUEST_DISCRIPTION+"40_3",  new Text("Shoot 20 Worms", 
															 "Подстрели 20 червей",
															 "Підстріль 20 черв'яків",
															 "Tire 20 vers",
															 "Schieß 20 Würmer",
															 "Dispara contra 20 Lombrices"));
		
		hash.Add(QUEST_DISCRIPTION+"41_1",  new Text("Shoot 10 Frigates", 
															 "Подстрели 10 фрегатов",
															 "Підстріль 10 фрегатів",
															 "Tire 10 frégates",
															 "Schieß 10 Fregatten",
															 "Dispara contra 10 Fragatas"));
		
		hash.Add(QUEST_DISCRIPTION+"41_2",  new Text("Shoot 10 Generals", 
															 "Подстрели 10 генералов",
															 "Підстріль 10 генералів",
															 "Tire 10 généraux",
															 "Schieß 10 Generale",
															 "Dispara contra 10 Generales"));
		
		hash.Add(QUEST_DISCRIPTION+"41_3",  new Text("Shoot any 50 Units", 
															 "Подстрели 50 любых юнитов",
															 "Підстріль 50 будь-яких юнiтiв",
															 "Tire 50 n'importe quelles unités",
															 "Schieß 50 beliebige Units",
															 "Dispara contra 50 Unidades"));
		
		hash.Add(QUEST_DISCRIPTION+"42_1",  new Text("Collect 5 Drills",  
															 "Собери 5 сверел",
															 "Збери 5 свердел",
															 "Ramasse 5 forets",
															 "Sammle 5 Bohrer",
															 "Recoge 5 Taladros"));
		
		hash.Add(QUEST_DISCRIPTION+"42_2",  new Text("Shoot 30 Walking Ducks", 
															 "Подстрели 30 ходячих уток",
															 "Підстріль 30 ходячих качок",
															 "Tire 30 canards marchand",
															 "Schieß 30 laufende Enten",
															 "Dispara contra 30 Patos Caminantes"));
		
		hash.Add(QUEST_DISCRIPTION+"42_3",  new Text("Open 2 Boxes",
															 "Открой 2 ящика",
															 "Відкрий 2 ящики",
															 "Ouvre 2 caisses",
															 "Öffne 2 Kästen",
															 "Abre 2 Cajas"));
		
		hash.Add(QUEST_DISCRIPTION+"43_1",  new Text("Shoot 5 Angry Units",  
															 "Подстрели 5 злых юнитов",
															 "Підстріль 5 злих юнiтiв",
															 "Tire 5 unités méchantes",
															 "Schieß 5 böse Units",
															 "Dispara contra 5 Unidades Enfadadas"));
		
		hash.Add(QUEST_DISCRIPTION+"43_2",  new Text("Shoot 5 Foremen with Bazooka",
															 "Подстрели 5 бригадиров из базуки",
															 "Підстріль 5 бригадирів з базуки",
															 "Tire 5 brigadiers du bazooka",
															 "Schieß 5 Brigadierer aus der Bazooka",
															 "Dispara 5 Capataces con Bazuca"));
		
		hash.Add(QUEST_DISCRIPTION+"43_3",  new Text("Shoot 20 Walking Ducks", 
															 "Подстрели 20 ходячих уток",
															 "Підстріль 20 ходячих качок",
															 "Tire 20 canards marchants",
															 "Schieß 20 laufende Enten",
															 "Dispara contra 20 Patos Caminantes"));
		
		hash.Add(QUEST_DISCRIPTION+"44_1",  new Text("Collect 10 Dead Ducks",
															 "Собери 10 тушек",
															 "Збери 10 тушок",
															 "Ramasse 10 carcasses",
															 "Sammle 10 Körper",
															 "Recoge 10 Patos Muertos"));
		
		hash.Add(QUEST_DISCRIPTION+"44_2",  new Text("Shoot 20 Flying Units", 
															 "Подстрели 20 летающих юнитив",
															 "Підстріль 20 літаючих юнiтiв",
															 "Tire 20 unités volantes",
															 "Schieß 20 fliegende Units",
															 "Dispara contra 20 Unidades Volantes"));
		
		hash.Add(QUEST_DISCRIPTION+"44_3",  new Text("Shoot any 25 Ducks", 
															 "Подстрели 25 любых уток",
															 "Підстріль 25 будь-яких качок",
															 "Tire 25 n'importe quels canards",
															 "Schieß 25 beliebige Enten",
															 "Dispara contra 25 Patos"));
		
		hash.Add(QUEST_DISCRIPTION+"45_1",  new Text("Shoot 10 Soldier", 
															 "Подстрели 10 солдат",
															 "Підстріль 10 солдатів",
															 "Tire 10 soldats ",
															 "Schieß 10 Soldaten",
															 "Dispara contra 10 Soldados"));
		
		hash.Add(QUEST_DISCRIPTION+"45_2",  new Text("Shoot 8 Deserters",  
															 "Подстрели 8 дезертиров",
															 "Підстріль 8 дезертирів",
															 "Tire 8 déserteurs",
															 "Schieß 8 Feldflüchtige",
															 "Dispara contra 8 Desertores"));
		
		hash.Add(QUEST_DISCRIPTION+"45_3",  new Text("Shoot any 50 Units", 
															 "Подстрели 50 уток",
															 "Підстріль 50 качок",
															 "Tire 50 canards",
															 "Schieß 50 Enten",
															 "Dispara contra 50 Unidades"));
		
		hash.Add(QUEST_DISCRIPTION+"46_1",  new Text("Collect 5 Crystals",  
															 "Собери 5 кристалов",
															 "Збери 5 кристалiв",
															 "Ramasse 5 cristaux ",
															 "Sammle 5 Kristalle",
															 "Recoge 5 Cristales"));
		
		hash.Add(QUEST_DISCRIPTION+"46_2",  new Text("Shoot 6 Angry Ducks",  
															 "Подстрели 6 злых уток",
															 "Підстріль 6 злих качок",
															 "Tire 6 canards méchants",
															 "Schieß 6 böse Enten",
															 "Dispara contra 6 Patos Enfadados"));
		
		hash.Add(QUEST_DISCRIPTION+"46_3",  new Text("Shoot any 30 Units", 
															 "Подстрели 30 любых юнитов",
															 "Підстріль 30 будь-яких юнiтiв",
															 "Tire 30 n'importe quelles unités",
															 "Schieß 30 beliebige Units",
															 "Dispara contra 30 Unidades"));
		
		hash.Add(QUEST_DISCRIPTION+"47_1",  new Text("Shoot 13 Flying Professors", 
															 "Подстрели 13 летящих профессоров",
															 "Підстріль 13 літаючих професорів",
															 "Tire 13 professeurs volants",
															 "Schieß 13 fliegende Professoren",
															 "Dispara contra 13 Profesores Volantes"));
		
		hash.Add(QUEST_DISCRIPTION+"47_2",  new Text("Shoot 14 Engineers", 
															 "Подстрели 14 инженеров",
															 "Підстріль 14 інженерів",
															 "Tire 14 ingénieurs",
															 "Schieß 14 Ingenieure",
															 "Dispara contra 14 Ingenieros"));
		
		hash.Add(QUEST_DISCRIPTION+"47_3",  new Text("Shoot any 50 Units", 
															 "Подстрели 50 любых юнитов",
															 "Підстріль 50 будь-яких юнiтiв",
															 "Tire 50 n'importe quelles unités",
															 "Schieß 20 beliebige Units",
															 "Dispara contra 50 Unidades"));
		
		hash.Add(QUEST_DISCRIPTION+"48_1",  new Text("Shoot a Borer",  
															 "Подстрели робота бурильщика",
															 "Підстріль робота бурильника",
															 "Tire le robot foreur",
															 "Schieß den Bohrer-Roboter",
															 "Dispara contra Perforadora"));
		
		hash.Add(QUEST_DISCRIPTION+"48_2",  new Text("Shoot 15 Workers", 
															 "Подстрели 15 рабочих",
															 "Підстріль 15 робітників",
															 "Tire 15 ouvriers ",
															 "Schieß 15 Arbeiter",
															 "Dispara contra 15 Trabajadores"));
		
		hash.Add(QUEST_DISCRIPTION+"48_3",  new Text("Shoot 30 Flying Units",  
															 "Подстрели 30 летающих юнитов",
															 "Підстріль 30 літаючих юнiтiв",
															 "Tire 30 unités volantes",
															 "Schieß 30 fliegende Units",
															 "Dispara contra 30 Unidades Volantes"));
		
		hash.Add(QUEST_DISCRIPTION+"49_1",  new Text("Shoot 10 Flying Rocketeers with Machine Gun", 
															 "Подстрели 10 летящих ракетчиков пулеметом",
															 "Підстріль 10 літаючих ракетників з кулеметом",
															 "Tire 10 missiliers volant avec la mitraillette",
															 "Schieß 10 fliegende Raketensoldaten aus dem Maschinengewehr",
															 "Dispara contra 10 Coheteros Volantes con Ametralladora"));
		
		hash.Add(QUEST_DISCRIPTION+"49_2",  new Text("Shoot 50 Walking Units",
															 "Подстрели 50 ходячих юнитов",
															 "Підстріль 50 ходячих юнiтiв",
															 "Tire 50 unités marchant",
															 "Schieß 50 laufende Units",
															 "Dispara contra 50 Unidades Caminantes"));
		
		hash.Add(QUEST_DISCRIPTION+"49_3",  new Text("Shoot any 100 Units",  
															 "Посдтрели 100 любых юнитов",
															 "Посдтрели 100 будь-яких юнiтiв",
															 "Tire 100 n'importe quelles unités",
															 "Schieß 100 beliebige Units",
															 "Dispara contra 100 Unidades"));
		
		// This entry and the one under "QUEST_DESCRIPTION_50_2" differ only in the count, 5
		// against 7. The count is part of the text, not a value the caller fills in.
		hash.Add(QUEST_DISCRIPTION+"50_1",  new Text("Collect 5 Teleport details",
															 "Собери 5 деталей телепортера",
															 "Збери 5 деталей телепортеру",
															 "Ramasse 5 pièces du téléporteur ",
															 "Sammle 5 Details zum Teleporter",
															 "Recoge 5 Detalles de Tele puerto"));
		
		hash.Add(QUEST_DISCRIPTION+"50_2",  new Text("Collect 7 Teleport details",
															 "Собери 7 деталей телепортера",
															 "Збери 7 деталей телепортеру",
															 "Ramasse 7 pièces du téléporteur ",
															 "Sammle 7 Details zum Teleporter",
															 "Recoge 7 Detalles de Tele puerto"));
		
		// "QUEST_DESCRIPTION_50_3" is the highest quest suffix this method adds. A key beyond it,
		// such as "QUEST_DESCRIPTION_51_1", finds no entry; GetText logs it and returns
		// "QUEST_DESCRIPTION_51_1" itself.
		hash.Add(QUEST_DISCRIPTION+"50_3",  new Text("Shoot 7 Professors", 
															 "Подстрели 7 профессоров",
															 "Підстріль 7 професорів",
															 "Tire 7 professeurs", 
															 "Schieß 7 Professoren", 
															 "Dispara contra 7 Profesores"));
		
		
					
		// From here on, keys are plain literals grouped by prefix: POPUP_, LEVEL_SCORE_,
		// DAILY_WIN_, GRANYROOM_ and so on. The prefix is only part of the string. GetText treats
		// each key as one opaque string and does no grouping or prefix search.
		hash.Add("POPUP_SCORE",  new Text("Score", 
															 "Очки",
															 "Рахунок",
															 "Points ",
															 "Punkte",
															 "Puntos"));
		
		// The English word is lower-case and has no leading space. A caller that joins it with a
		// quest name or a number supplies the separating space itself.
		hash.Add("POPUP_QUEST_COMPLETE",  new Text("complete", 
															 "выполнен",
															 "виконаний",
															 "accompli", 
															 "beendet", 
															 "completado"));
		
		
		hash.Add("POPUP_COMPLETE_SOCIAL_MESSAGE",  new Text("I win in level %level_num and get %score_count score in #DuckDestroyer", 
															 "Я прошел уровень %level_num и набрал %score_count очков в игре #DuckDestroyer",
															 "Я пройшов рівень %level_num і набрав %score_count очок в грі #DuckDestroyer",
															 "Je suis passé le niveau %level_num et a obtenu %score_count points dans le jeu #DuckDestroyer",
															 "Ich habe Level %level_num beendet und %score_count Punkte im Spiel #DuckDestroyer bekommen",
															 "He pasado el nivel %level_num y he conseguido %score_count puntos en el juego #DuckDestroyer"));
		
		// Each "\n" escape becomes a real newline character in the stored text, so the message
		// breaks over two lines. Every language puts its break at its own position in the literal.
		// Where the line breaks comes from the data, not from the caller.
		hash.Add("LEVEL_SCORE_QUEST_CLOSE",  new Text("You must have at least one star\nbefore Grandma will give you a quest", 
															 "У тебя должна быть хотя бы одна звезда\nчтобы получить задание от бабули",
															 "У тебе має бути хоч би одна зірка\nщоб отримати завдання від бабусі",
															 "Tu dois avoir au moins une étoile\npour obtenir la mission de la vieille",
															 "Du musst mindestens einen Stern haben,\num die Aufgabe von Oma zu bekommen",
															 "Debes tener por menos una estrella para\nque la yaya te de una misión"));
		
		// The four LEVEL_SCORE_AWARDS_ keys are numbered 01 to 04 with two digits.
		// "LEVEL_SCORE_AWARDS_1" is therefore not a key; a number used to build one has to be
		// zero-padded to match.
		hash.Add("LEVEL_SCORE_AWARDS_01",  new Text("Reward:", 
															 "Получи награду",
															 "Отримай нагороду",
															 "Obtiens une récompense ",
															 "Bekomme den Preis",
															 "Premio:"));
		
		// The text has no trailing space and no number. To show a threshold, a caller appends a
		// space and the value: "Score more than" + " " + "500" gives "Score more than 500".
		hash.Add("LEVEL_SCORE_AWARDS_02",  new Text("Score more than", 
															 "набрав больше",
															 "набравши більше нiж",
															 "ayant obtenu plus de", 
															 "sammle mehr als", 
															 "Consigue más de"));
		
		hash.Add("LEVEL_SCORE_AWARDS_03",  new Text("Record improved", 
															 "Рекорд побит",
															 "Рекорд побитий",
															 "Record battu", 
															 "Rekord geschlagen", 
															 "Récord mejorado"));
		
		hash.Add("LEVEL_SCORE_AWARDS_04",  new Text("", 
															 " очков",
															 " очок", 
															 " points",
															 " punkte", 
															 " puntos"));		
		hash.Add("DAILY_WIN_HEADERTEXT",  new Text("Daily Awards", 
															 "Ежедневные награды",
															 "Щоденні нагороди",
															 "Récompenses quotidiennes",
															 "Tägliche Preise", 
															 "Premios Diarios"));
		// Only the word for day is stored. A label such as "Day 3" is built by the caller, which
		// joins this text, a space and the number.
		hash.Add("DAILY_WIN_DAY",  new Text("Day", 
															 "День",
															 "День",
															 "Jour",
															 "Tag", 
															 "Día"));		
		// The English "Awards:" is stored under three keys: this one, GRANYROOM_AWARDS and
		// POPUP_AWARDS_TEXT. The Spanish strings differ ("Premios:" here, "Premio:" in the other
		// two), so folding them into one key would change the Spanish output.
		hash.Add("DAILY_WIN_AWARDS",  new Text("Awards:", 
															 "Награда:",
															 "Нагорода:",
															 "Récompense:",
															 "Preis:", 
															 "Premios:"));
		
		// The three GRANYROOM_SOCIAL_MESSAGE_ keys end in 0, 1 and 2 without padding, so an index
		// can be appended directly; an index of 3 gives a key with no entry. The \" escapes put
		// literal quotation marks around %s, which GetText leaves untouched. If a caller replaces
		// it with "Shoot 3 Ducks", the English line contains the quest name between quotes.
		hash.Add("GRANYROOM_SOCIAL_MESSAGE_0",  new Text("I got the first star for completing the quest \"%s\" in the game #DuckDestroyer", 
															 "Я получил первую звезду за выполнение квеста \"%s\" в игре #DuckDestroyer",
															 "Я отримав першу зірку за виконання квеста \"%s\" в грі #DuckDestroyer",
															 "J'ai obtenu la première étoile pour l'exécution de la mission \"%s\" dans le jeu #DuckDestroyer",
															 "Ich habe den ersten Stern für den Quest \"%s\" im Spiel #DuckDestroyer bekommen",
															 "He ganado mi primera estrella por completar la misión \"%s\" en el juego #DuckDestroyer"));
		
		hash.Add("GRANYROOM_SOCIAL_MESSAGE_1",  new Text("I got the second star for completing the quest \"%s\" in the game #DuckDestroyer", 
															 "Я получил вторую звезду за выполнение квеста \"%s\" в игре #DuckDestroyer",
															 "Я отримав другу зірку за виконання квеста \"%s\" в грі #DuckDestroyer",
															 "J'ai obtenu la deuxième étoile pour l'exécution de la mission \"%s\" dans le jeu #DuckDestroyer",
															 "Ich habe den zweiten Stern für den Quest \"%s\" im Spiel #DuckDestroyer bekommen",
															 "He ganado mi segunda estrella por completar la misión \"%s\" en el juego #DuckDestroyer"));
		
		hash.Add("GRANYROOM_SOCIAL_MESSAGE_2",  new Text("I fully completed the quest \"%s\" in the game #DuckDestroyer", 
															 "Я полностью выполнил квест \"%s\" в игре #DuckDestroyer",
															 "Я повністю виконав квест \"%s\" в грі #DuckDestroyer",
															 "J'ai accompli complètement la mission \"%s\" dans le jeu#DuckDestroyer",
															 "Ich habe komplett den Quest \"%s\" im Spiel #DuckDestroyer erledigt",
															 "He completado totalmente la misión \"%s\" en el juego #DuckDestroyer"));
		
		hash.Add("GRANYROOM_AWARDS",  new Text("Awards:", 
															 "Награда:",
															 "Нагорода:",
															 "Récompense:",
															 "Preis:", 
															 "Premio:"));
		
		hash.Add("GRANYROOM_GET_AWARDS",  new Text("Get awards", 
															 "Взять награду",
															 "Узяти нагороду",
															 "Prendre", 
															 "Preis erhalten", 
															 "Recibir Premios"));
		
		hash.Add("GRANYROOM_QUEST_COMPLETE",  new Text("All Quest Complete", 
															 "Все задания выполнены",
															 "Усі завдання виконані",
															 "Toutes les missions sont accomplies",
															 "Alle Aufgaben erledigt", 
															 "Todas las misiones están completadas"));
		
		// VIDEO_LOCKED is a single literal key. The four VIDEO_DESCRIPTION_ entries below end in
		// FARM, WINTER, SPACE and MIDDLEAGE, so code that builds one of those keys from a location
		// must produce exactly these upper-case suffixes.
		hash.Add("VIDEO_LOCKED", new Text("Movie is locked",				 
														"Видео закрыто",		  
														"Відео закрите",		  
														"Vidéo fermé",
														"Video gesperrt ",		  
														"Vídeo está bloqueado"));
		
		hash.Add("VIDEO_DESCRIPTION_FARM",	new Text("Unlock all the videos in the farm location", 
														"Открыть все видео в локации ферма",
														"Відкрити все відео в локації ферма",
														"Ouvrir toutes les vidéos dans la location ferme",
														"Alle Videos in der Lokation Farm öffnen",
														"Desbloquear todos los vídeos en la ubicación de la finca"));

		hash.Add("VIDEO_DESCRIPTION_WINTER",new Text("Unlock all the videos in the winter location", 
														"Открыть все видео в локации зима",
														"Відкрити усе відео в локації зима",
														"Ouvrir toutes les vidéos dans la location hiver",
														"Alle Videos in der Lokation Winter öffnen",
														"Desbloquear todos los vídeos en la ubicación de invierno"));

		hash.Add("VIDEO_DESCRIPTION_SPACE",	new Text("Unlock all the videos in the space location", 
														"Открыть все видео в локации космос",
														"Відкрити усе відео в локації космос",
														"Ouvrir toutes les vidéos dans la location espace",
														"Alle Videos in der Lokation öffnen",
														"Desbloquear todos los vídeos en la ubicación de espacio"));

		hash.Add("VIDEO_DESCRIPTION_MIDDLEAGE", new Text("Unlock all the videos in the medieval location", 
														"Открыть все видео в локации средневековья",
														"Відкрити усе відео в локації середньовіччя",
														"Ouvrir toutes les vidéos dans la location Moyen âge",
														"Alle Videos in der Lokation Mittelalter öffnen",
														"Desbloquear todos los vídeos en la ubicación de Edad Media"));
		
		hash.Add("SHOP_REMOVE_ADS", new Text("Remove ads",		
														"Убрать\nрекламу",
														"Видалити\nрекламу",
														"Retirer\nannonces",
														"Anzeigen\nentfernen",
														"Retire los\nanuncios"));
				
		// The "\n" in each string splits the button label over two lines. C# turns the escape into
		// one newline character, so the text holds a real line break, not a backslash followed by
		// n.
		hash.Add("SHOP_FREE_COINS",new Text("Get free\ncoins", 
														"Бесплатные\nмонеты",
														"Безкоштовні\nмонети",
														"Monnaies\ngratuites",
														"Kostenlose\nMünzen",
														"Monedas\nGratis"));
												
		hash.Add("SHOP_UNLOCK_WEAPON",	new Text("Unlock all\nweapons", 
														"Открыть все\nоружие",
														"Відкрити всю\nзброю",
														"Ouvrir toutes\nles armes",
														"Alle Waffen\nöffnen",
														"Desbloquear\ntodas Armas"));
		
		// The English "Rail Gun" matches the item name stored further down under "ITEM_NAME_" +
		// Config.ITEM_WEAPON_PISTOLS_UPDATE. This shop label is a separate entry with its own line
		// break, so renaming the weapon means editing both entries.
		hash.Add("SHOP_UNLOCK_WEAPON2",	new Text("Unlock\nRail Gun", 
														"Открыть\nПулемёт",
														"Відкрити\nКулемет",
														"Ouvrir la\nMitrailleuse",
														"Zu öffnenn\ndas Turret",
														"Abrir la\nametralladoras"));
		
		// The six strings are the same as those of SHOP_UNLOCK_WEAPON above. The keys differ, so
		// each caller gets its own entry, and a change to one does not reach the other.
		hash.Add("SHOP_UNLOCK_MASHINEGUN", new Text("Unlock all\nweapons", 
														"Открыть все\nоружие",
														"Відкрити всю\nзброю",
														"Ouvrir toutes\nles armes",
														"Alle Waffen\nöffnen",
														"Desbloquear\ntodas Armas"));

		hash.Add("SHOP_UNLOCK_VIDEO", new Text("Unlock all\nvideos", 
														"Открыть все\nвидео",
														"Відкрити усе\nвідео",
														"Ouvrir toutes\nles vidéos",
														"Alle Videos\nöffnen",
														"Desbloquear\ntodas vídeos"));
				
		// Two keys hold a "not enough" message: this one, and POPUP_NOT_MONEY_CAPTION with "Not
		// enough coins". Their English texts differ, so which key a caller picks changes the words
		// shown.
		hash.Add("SHOP_NOT_MONEY", new Text("Not enough money", 
														"Недостаточно денег",
														"Недостатньо грошей",
														"Vous n'avez pas assez d'argent ",
														"Nicht genug Geld",
														"No tienes suficiente dinero"));
				
		hash.Add("SHOP_FAST_UPDATE", new Text("Update", 
														"Улучшить",
														"Поліпшити",
														"Améliorer ",
														"Verbessern",
														"Actualización"));		
		// The key is spelled "SHOP_FAST_REPEAR", and so are the POPUP_FAST_REPEAR_ keys below.
		// Lookups must use exactly that spelling, since any other spelling is a different string
		// that GetText returns unchanged.
		hash.Add("SHOP_FAST_REPEAR", new Text("Quick Repair", 
														"Ремонт",
														"Ремонт",
														"Entretien",
														"Reparatur",
														"Reparación"));
		
		hash.Add("SHOP_WEAPON_UNLOCK", new Text("Unlock", 
													"Разблок.",
													"Розблок.",
													"Déblocage",
													"Entriegeln",
													"Desbloquear"));
		
		hash.Add("SHOP_ITEM_BUY", new Text("Buy", 	
													"Купить",
													"Купити",
													"Acheter",
													"Kaufen",
													"Comprar"));
		
		// The SHOP_DESCRIPTION_ entries form two pairs, NO_ITEMS and NO_SLOTS, each with a _HEADER
		// key and a _TEXT key, four keys in all. Each half is looked up on its own.
		hash.Add("SHOP_DESCRIPTION_NO_ITEMS_HEADER", new Text("No bonuses", 	
													"Нет бонусов",
													"Немає бонусів",
													"Aucun bonus",
													"Keine Boni",
													"Sin bonos"));
		
		hash.Add("SHOP_DESCRIPTION_NO_ITEMS_TEXT", new Text("Buy this bonus in the shop", 	
													"Купи этот бонус в магазине",
													"Купи цей бонус у магазині",
													"Achète ce bonus à la boutique",
													"Kaufe diesen Bonus im Laden",
													"Compra este bono en la tienda"));
		
		hash.Add("SHOP_DESCRIPTION_NO_SLOTS_HEADER", new Text("No free slots", 	
													"Нет свободных ячеек",
													"Немає вільних комірок",
													"Aucun emplacement libre",
													"Keine freien Plätze",
													"Sin huecos libres"));
		
		hash.Add("SHOP_DESCRIPTION_NO_SLOTS_TEXT", new Text("Tap a bonus in a slot to take it out", 	
													"Нажми на бонус в ячейке, чтобы убрать его",
													"Натисни на бонус у комірці, щоб прибрати його",
													"Touche un bonus dans un emplacement pour le retirer",
													"Tippe auf einen Bonus in einem Platz, um ihn herauszunehmen",
													"Toca un bono en un hueco para quitarlo"));
		
		hash.Add("SHOP_SELL", new Text("Sell", 	
													"Продать",
													"Продати",
													"Vendre",
													"Verkaufen",
													"Vender"));
		
		// TROFEY_YOU_HAVE and TROFEY_NEED end in a colon and a space, so a count appended directly
		// reads correctly: "You have: " + "3" gives "You have: 3", and "Still needed: " + "2"
		// gives "Still needed: 2".
		hash.Add("TROFEY_YOU_HAVE", new Text("You have: ", 	
													"У вас: ",
													"У вас: ",
													"Vous avez : ",
													"Ihr habt: ",
													"Tienes: "));
		
		hash.Add("TROFEY_SELL", new Text("Sell the set?", 	
													"Продать набор?",
													"Продати набір?",
													"Vendre le lot ?",
													"Den Satz verkaufen?",
													"¿Vender el lote?"));
		
		hash.Add("TROFEY_NEED", new Text("Still needed: ", 	
													"Ещё нужно: ",
													"Ще потрібно: ",
													"Il en faut encore : ",
													"Noch nötig: ",
													"Faltan: "));
				
		hash.Add("SHOP_WEAPON_STRENGTH", new Text("Strength", 
														"Износ",
														"Зношення",
														"Usure",
														"Abnutzung",
														"Fuerza"));
				
		// Two keys end in _WEAPON and _ROBOT and hold parallel sentences, one about the weapon and
		// one about the robot. The text shown depends only on which of the two keys the caller
		// passes.
		hash.Add("SHOP_WEAPON_CANT_BREAK_WEAPON", new Text("This weapon requires no repairs", 
														"Оружие не требует ремонта",
														"Зброя не вимагає ремонту",
														"Arme sans besoin d'entretien",
														"Die Waffe benötigt keine Reparaturen",
														"Esta arma no requiere reparaciones"));
		
		hash.Add("SHOP_WEAPON_CANT_BREAK_ROBOT", new Text("This robot requires no repairs", 
														"Робот не требует ремонта",
														"Робот не вимагає ремонту",
														"Robot sans besoin de réparation",
														"Der Roboter benötigt keine Reparaturen",
														"Este robot no requiere reparaciones"));
		
		// The English and several other labels here are lower-case, unlike most button texts.
		// GetText applies no capitalisation, so the label appears exactly as stored.
		hash.Add("SHOP_WEAPON_EQUIP", new Text("equip", 	
													"взять",
													"взяти",
													"prendre",
													"nehmen",
													"equipar"));
		
		hash.Add("POPUP_NOT_MONEY_CAPTION", new Text("Not enough coins", 
																"Недостаточно монет",
																"Недостатньо монет",
																"Pas assez de monnaies",
																"Nicht genug Münzen",
																"No tienes suficientes monedas"));
				
		// The "\n" puts the question on a second line in every language. The caption for the same
		// popup is the separate POPUP_NOT_MONEY_CAPTION entry above.
		hash.Add("POPUP_NOT_MONEY", new Text("You do not have enough coins.\nWould you like to buy them?", 	
																"У вас недостаточно монет.\nХотите купить их?",	
																"У вас недостатньо монет.\nХочете купити їх?",	
																"Vous n'avez pas assez de monnaies.\nVoulez-vous les acheter?",
																"Sie haben nicht genug Münzen.\nMöchten Sie die kaufen?",
																"No tienes suficientes monedas\n¿Quieres comprarlos?"));
																
		// The POPUP_FAST_REPEAR_CAPTION_ keys end in MAIN, R, W, RW and NONE. Going by their
		// texts, _R speaks of the robot, _W of the weapon and _RW of both. The caller chooses the
		// suffix, and any other suffix gives a key that is logged and returned unchanged.
		hash.Add("POPUP_FAST_REPEAR_CAPTION_MAIN", new Text("Needs repair", 					
																	"Необходим ремонт",							
																	"Потрібен ремонт",							
																	"Besoin de réparation",	
																	"Reparatur benötigt",
																	"Necesita reparación"));
				
		hash.Add("POPUP_FAST_REPEAR_CAPTION_R", new Text("Your robot has reached its limit", 	
																	"Ваш робот исчерпал свой рабочий ресурс",
																	"Ваш робот вичерпав свій робочий ресурс",
																	"Votre robot est hors de service ",
																	"Ihr Roboter hat seine Betriebsquellen ausgenutzt",
																	"Su robot ha llegado a su límite"));
		
		hash.Add("POPUP_FAST_REPEAR_CAPTION_W", new Text("Your weapon has reached its limit", 	
																	"Ваше оружие исчерпало свой рабочий ресурс",
																	"Ваша зброя вичерпала свій робочий ресурс",
																	"Votre arme est hors de service ",
																	"Ihre Waffe hat ihre Betriebsquellen ausgenutzt",
																	"Su arma ha llegado a su límite"));
		
		hash.Add("POPUP_FAST_REPEAR_CAPTION_RW", new Text("Your robot and weapon have reached their limit", 	
																	"Ваш робот и оружие исчерпали свой ресурс",
																	"Ваш робот і зброя вичерпали свій ресурс",
																	"Votre robot et votre arme sont hors de service ",
																	"Ihr Roboter und Waffe haben ihre Betriebsquellen ausgenutzt",
																	"Su robot y armas han llegado a su límite"));
		
		hash.Add("POPUP_FAST_REPEAR_CAPTION_NONE", new Text("Red Fox is ready to shoot some Ducks for dinner", 	
																	"Рыжий лис готов подстрелить пару уток на обед",
																	"Рудий лис готовий підстрілити пару качок на обід",
																	"Renard roux est prêt à tirer un couple de canards au déjeuner",
																	"Der rote Fuchs ist bereit ein Paar Enten zum Mittagessen zu schießen",
																	"Zorro Rojo está listo para disparar contra algunos patos para la cena deliciosa."));
		
		// This key ends in "DESRIPTION", and so does POPUP_FAST_REPEAR_COMPLETE_DESRIPTION below.
		// Callers must match that spelling exactly.
		hash.Add("POPUP_FAST_REPEAR_DESRIPTION", new Text("To repair and play?", 	
																"Починить и играть?",
																"Полагодити і грати?",
																"Réparer et jouer?",
																"Reparieren und spielen?",
																"¿Reparar y jugar?"));
		
		// POPUP_FAST_REPEAR_COMPLETE holds the short heading and
		// POPUP_FAST_REPEAR_COMPLETE_DESRIPTION the longer sentence. They are two separate
		// lookups.
		hash.Add("POPUP_FAST_REPEAR_COMPLETE", new Text("Repaired!", 	
																"Отремонтировано!",
																"Відремонтовано!",
																"Réparé!",
																"Repariert!",
																"¡Reparado!"));
		
		hash.Add("POPUP_FAST_REPEAR_COMPLETE_DESRIPTION", new Text("Your weapon and robot are ready. Let's play!", 	
																"Ваше оружие и робот готовы. Играем!",
																"Ваша зброя і робот готові. Граймо!",
																"Votre arme et votre robot sont prêts. Jouons!",
																"Ihre Waffe und Ihr Roboter sind bereit. Los geht's!",
																"Su arma y su robot están listos. ¡A jugar!"));
																												
		// In the POPUP_SOCIAL_ entries, the service names Twitter and Facebook sit inside the
		// texts and stay the same in all six languages; only the surrounding words are translated.
		hash.Add("POPUP_SOCIAL_CONNECT", new Text("Connect",
																"Подключиться",
																"Підключитися",
																"Se connecter",
																"Anschalten",
																"Conectarse"));
				
		hash.Add("POPUP_SOCIAL_OURPAGE", new Text("Our page", 
																"Наша страница",
																"Наша сторінка",
																"Notre page",
																"Unsere Seite",
																"Nuestra página"));
		
		hash.Add("POPUP_AWARDS_TEXT", new Text("Awards:", 
																"Награда:",
																"Нагорода:",
																"Récompense:",
																"Preis:",
																"Premio:"));
		
		hash.Add("POPUP_SOCIAL_TWITTER_CAPTION", new Text("Connect to Twitter", 
																	"Подключиться к Twitter",
																	"Підключитися до Twitter",
																	"Se connecter à Twitter",
																	"Zum Twitter anschalten",
																	"Conectarse a Twitter"));
				
		hash.Add("POPUP_SOCIAL_FACEBOOK_CAPTION", new Text("Connect to Facebook",
																			"Подключиться к Facebook",
																			"Підключитися до Facebook",
																			"Se connecter à Facebook",
																			"Zum Facebook anschalten",
																			"Conectarse a Facebook"));
						
		// The "Settings/Social" wording and its translations are plain text with a literal slash.
		// They are not built from the SETTINGS_SOCIAL entry, so the two can drift apart when
		// either is edited.
		hash.Add("POPUP_SOCIAL_FACEBOOK", new Text("Share your achievements with friends on Facebook\nTo logout go to Settings/Social and press logout.",
															"Поделись достижениями с друзьями в Facebook\nДля выхода перейдите в Настройки/Соц.сети",
															"Поділися досягненнями з друзями в Facebook\nДля виходу перейдіть в Налаштування/Соц.мережі",
															"Partage tes réussites avec les amis sur Facebook\nPour sortir passer aux Réglages/Réseaux sociaux",
															"Teile deine Ergebnisse mit deinen Freunden auf Facebook\nZum Ausloggen die Einstellungen/Soziales Netzwerk",
															"Comparte tus logros con tus amigos en Facebook -\nPara cerrar la sesión, vete a Configuración/Redes Sociales"));
		
		// This entry mirrors POPUP_SOCIAL_FACEBOOK with the service name swapped. They are two
		// keys, so a wording change has to be made in both.
		hash.Add("POPUP_SOCIAL_TWITTER", new Text("Share your achievements with friends on Twitter\nTo logout go to Settings/Social and press logout.",
															"Поделись достижениями с друзьями в Twitter\nДля выхода перейдите в Настройки/Соц.сети",
															"Поділися досягненнями з друзями в Twitter\nДля виходу перейдіть в Налаштування/Соц.мережі",
															"Partage tes réussites avec les amis sur Twitter\nPour sortir passer aux Réglages/Réseaux sociaux",
															"Teile deine Ergebnisse mit deinen Freunden im Twitter\nZum Ausloggen die Einstellungen/Soziales Netzwerk",
															"Comparte tus logros con tus amigos en Twitter -\nPara cerrar la sesión, vete a Configuración/Redes Sociales"));
		
		// The gyroscope appears under this key as "gyroscope" and under SETTINGS_USECONTROLS as
		// "Gyro". They are separate entries, so the two places show different words and
		// capitalisation.
		hash.Add("TOPPANEL_GYRO_TEXT", new Text("gyroscope",
														"гироскоп",
														"гiроскоп",
														"gyroscope",
														"Gyroskop",
														"Giroscopio"));

												
		hash.Add("TOPPANEL_JOY_TEXT",	new Text("joystick",	
														"джойстик",
														"джойстик",
														"manette",
														"Steuerknüppel",
														"Palanca de mando"));
								
		hash.Add("POPUP_UNLOCK_ALL_WEAPON_CAPTION", new Text("Unlock all weapons", 
																		"Разблокировка всего оружия",
																		"Розблокування всієї зброї",
																		"Déblocage de l'arme",
																		"Alle Waffen entriegeln",
																		"Desbloquear todas las armas"));
		
		hash.Add("POPUP_UNLOCK_ALL_WEAPON", new Text("Do you want to unlock all the weapons?",	
																	"Вы хотите разблокировать все оружие?",
																	"Ви хочете розблоковувати усю зброю?",
																	"Voulez-vous débloquer toutes les armes?",
																	"Sie möchten alle Waffen entriegeln?",
																	"¿Quieres desbloquear todas las armas?"));
		
		hash.Add("POPUP_UNLOCK_WEAPON", new Text("You don’t have enough stars to use this weapon. Would you like to buy all weapons now?", 
															"У вас недостаточно звезд для использования этого оружия. Вы хотите купить все оружие сейчас?",
															"У вас недостатньо зірок для використання цієї зброї. Ви хочете купити всю зброю зараз?",
															"Vous n’avez pas assez d’étoiles pour utiliser cette arme. Voulez-vous acheter toutes les armes maintenant?",
															"Sie haben nicht genug Sterne, um diese Waffe zu verwenden. Sie wollen alle Waffen jetzt kaufen?",
															"Le faltan estrellas para usar esta arma. ¿Quiere usted comprar todas las armas ahora?"));

		// This text differs from POPUP_UNLOCK_WEAPON only in offering "all the other weapons"
		// instead of "all weapons". The caller chooses between the two keys.
		hash.Add("POPUP_UNLOCK_WEAPON2", new Text("You don’t have enough stars to use this weapon. Would you like to buy all the other weapons now?", 
															"У вас недостаточно звезд для использования этого оружия. Вы хотите купить все остальное оружие сейчас?",
															"У вас недостатньо зірок для використання цієї зброї. Ви хочете купити всю іншу зброю зараз?",
															"Vous n’avez pas assez d’étoiles pour utiliser cette arme. Voulez-vous acheter toutes les autres armes maintenant?",
															"Sie haben nicht genug Sterne, um diese Waffe zu verwenden. Sie wollen alle anderen Waffen jetzt kaufen?",
															"Le faltan estrellas para usar esta arma. ¿Quiere usted comprar todas las demás armas ahora?"));

		
		// POPUP_UNLOCK_BONUS_CAPTION is the heading and POPUP_UNLOCK_BONUS the body of the same
		// prompt. Each is fetched with its own lookup.
		hash.Add("POPUP_UNLOCK_BONUS_CAPTION", new Text("Unlock the bonus",
															"Разблокировать бонус",
															"Розблокувати бонус",
															"Débloquer le bonus",
															"Bonus freischalten",
															"Desbloquear el bono"));
		
		// The %s token sits at a different point in each language's sentence. Only a replacement
		// of the token itself puts the value in the right place; inserting at a fixed character
		// position would not.
		hash.Add("POPUP_UNLOCK_BONUS", new Text("Complete the Granny’s quest to unlock this bonus. Would you like to unlock it now and get %s?",
															"Выполните задание бабки для разблокировки этого бонуса. Вы хотите разблокировать его сейчас и получить %s?",
															"Виконайте завдання бабці для розблокування цього бонуса. Ви хочете розблокувати його зараз і отримати %s?",
															"Afin de débloquer ce bonus, faites le devoir d’une vieille dame. Voulez-vous le débloquer dès maintenant et gagner %s?",
															"Erfüllen Sie die Aufgabe der Großmutter um diesen Bonus freizuschalten. Wollen Sie es jetzt freischalten und %s erhalten?",
															"Cumple la tarea de la viejita para desbloquear este bono. ¿Quiere usted desbloquearlo y obtener %s?"));
		

		// The three PAUSE_MENU_ keys are independent literals, one per pause button. Each is found
		// only by its exact string.
		hash.Add("PAUSE_MENU_MAIN_MENU", new Text("Main menu", 
														"Главное меню",
														"Головне меню",
														"Menu principal",
														"Hauptmenü",
														"Menú principal"));
		
		hash.Add("PAUSE_MENU_CONTINUE", new Text("Continue", 
															"Продолжить",
															"Продовжити",
															"Сontinuer",
															"Weiter",
															"Continuar"));
		
		hash.Add("PAUSE_MENU_RETRY", new Text("Retry", 
															"Переиграть",
															"Переиграть",
															"Rejouer",
															"Wiederspielen",
															"Reiniciar"));
        
		//=========================================VIDEO================
		hash.Add("GUI_VIDEO_SKIP", new Text("Skip", 					
														"Пропустить", 
														"Пропустити", 
														"Laisser le", 
														"Überspringen", 
														"Omitir"));
		
		
		//==========================================TUTORIAL=================		
				
		hash.Add("TUTORIAL_TTC", new Text("Tap to close", 					
													"Нажми чтобы закрыть", 
													"Натисни щоб закрити", 
													"Appuie pour fermer", 
													"Drücken, um zu schließen", 
													"Pulse para cerrar"));
		
		// The numbered TUTORIAL_ suffixes do not form one continuous range: 0, then 100 to 105,
		// 108 to 114, 150 to 154, 200 to 205, 210 to 220, 250, 251, 300 and 301, plus TTC and
		// LOADING_01 to LOADING_17. Code that steps through numbers one by one reaches keys with
		// no entry, which GetText logs and returns unchanged.
		hash.Add("TUTORIAL_0",	new Text("Tap here for start",	
													"Нажми сюда для старта",
													"Натисни сюди для старту",
													"Appuie ici pour démarrer",
													"Hier drücken, um zu starten",
													"Pulse aquí para iniciar"));
		
		hash.Add("TUTORIAL_100", new Text("Slide your finger\nto look around and aim", 
													"Двигай пальцем,\nчтобы осмотреться\nи прицелиться",
													"Рухай пальцем\nщоб роздивитися навкруги\nі прицілитися",
													"Manipule du doigt pour regarder de côté\net viser",
													"Bewege den Finger, um sich\numzusehen und zu zielen",
													"Desliza con el dedo para\nmirar alrededor y apuntar"));
		
		hash.Add("TUTORIAL_101", new Text("This is your gunsight –\naim it at the ducks", 
													"Это твой прицел -\nнаправляй его на уток",
													"Це твій приціл -\nнаправляй його на качок",
													"C'est ton viseur -\npointe-le sur les canards",
													"Das ist dein Visier -\nrichte es auf die Enten",
													"Este es tu alza -\napúntala a los patos"));
		
		hash.Add("TUTORIAL_102", new Text("Tap here to fire your weapon", 
													"Нажмите здесь,\nчтобы использовать\nсвое оружие",
													"Натисніть тут\nщоб використати\nсвою зброю",
													"Appuie ici,\npour utiliser ton arme",
													"Hier drücken, um\ndie Waffen zu benutzen",
													"Pulsa aquí para usar tu arma"));
		
		// Two "\n" escapes split the English text into three lines. Its first line matches the
		// English text stored under "LEVEL_DONE_SUCSSES", but the two are separate entries.
		hash.Add("TUTORIAL_103", new Text("Well Done!\nNow you're ready to shoot\nsome Ducks for Dinner",
													"Молодец!\n- Теперь ты готов подстрелить\nнесколько уток для ужина",
													"Молодець!\nТепер ти готовий підстрілити\nдекілька качок на вечерю",
													"Bravo!\n- Maintenant tu es prêt à tirer\nquelques canards au déjeuner",
													"Gute Arbeit!\n- Jetzt bist du bereit ein Paar\nEnten zum Abendessen zu schießen",
													"¡Bien Hecho!\nAhora estás listo para disparar a algunos patos para la cena"));
		
		// The count "3" repeats the one in the first quest text, "Shoot 3 Ducks". It is stored
		// here independently, so changing the quest entry leaves this tutorial line as it is.
		hash.Add("TUTORIAL_104", new Text("Now go and shoot 3 Ducks", 
													"Теперь иди и подстрели 3 утки",
													"Тепер йди і Підстріль 3 качки",
													"Maintenant vas et tire 3 canards",
													"Geh jetzt und schieß 3 Enten",
													"Ahora ve y dispara a 3 patos"));
		
		hash.Add("TUTORIAL_105", new Text("Tap the coins to collect them", 
													"Для сбора монет\nнажми на них",
													"Для збору монет\nнатисни на них",
													"Pour ramasser la monnaie\nappuie dessus",
													"Drück auf die Münze, um\nsie zu sammeln",
													"Tócala para recoger las monedas"));	
		
		hash.Add("TUTORIAL_108", new Text("Play the Wishing Well to win more coins",
													"Сыграй в колодец удачи,\nчтобы выиграть больше монет",
													"Зіграй в колодязь удачі\nщоб виграти більше монет",
													"Joue au puits de fortune,\npour gagner plus de monnaies",
													"Spiel mit dem Glücksbrunnen, um\nnoch mehr Münzen zu gewinnen",
													"Juega el pozo de suerte para ganar más monedas"));
		
		hash.Add("TUTORIAL_109", new Text("Probably you've finished the Granny's quest. Come into the Granny's room to receive an award", 
													"Похоже ты выполнил бабкино задание. Зайди в бабкину комнату, чтобы получить награду",
													"Схоже ти виконав бабусино завдання. Зайди до бабусiноi кімнати, щоб отримати нагороду",
													"Apparemment tu a accomplu la mission de vieille. Entre dans sa chambre pour obtenir une récompense",
													"Es sieht so aus, dass du die Omas Aufgabe erledigt hast. Geh ins Omas Zimmer, um deinen Preis zu holen.",
													"Probablemente hayas terminado la misión de la yaya. Entra en la habitación de la yaya para recibir un premio."));
		
		hash.Add("TUTORIAL_110", new Text("Click here to turn\non the Gyro", 
													"Нажми сюда\nчтобы включить Гироскоп",
													"Натисни сюди\nщоб включити гiроскоп",
													"Appuie ici\npour faire marcher le Gyroscope",
													"Hier drücken, um das\nGyroskop einzuschalten",
													"Haz clic aquí para activar el Giroscopio"));
		
		hash.Add("TUTORIAL_111", new Text("Use both Gyroscope and Touch together for Speed and Accuracy!", 
													"Ты можешь использовать гироскоп вместе с сенсорным управлением, чтобы целиться быстрее и точнее",
													"Ти можеш використати гiроскоп разом з сенсорним управлінням, щоб цілитися швидше і точніше",
													"Tu peux utiliser le Gyroscope avec la commande tactile pour viser plus vite et précis",
													"Du kannst das Gyroskop zusammen mit der Sensorsteuerung benutzen, um noch schneller und genauer zu zielen",
													"Puedes usar el giroscopio junto con controles táctiles para apuntar con más rapidez y precisión"));
													
		hash.Add("TUTORIAL_112", new Text("Tap to throw the weapon", 
													"Нажми сюда, чтобы использовать Динамит",
													"Натисни сюди, щоб використати динаміт",
													"Appuie ici pour utiliser la Dynamite",
													"Hier drücken, um das Dynamit zu nutzen",
													"Haz clic aquí para usar dinamita"));
		
		// TUTORIAL_108, 113 and 114 introduce three coin games with matching wording.
		// TUTORIAL_150, 250 and 300 open those games, and TUTORIAL_LOADING_14, 15 and 16 repeat
		// them as tips. Each set stays consistent only by editing all its entries.
		hash.Add("TUTORIAL_113", new Text("Play the Sly Snowman to win more coins", 
													"Сыграй в хитрого снеговика, чтобы выиграть больше монет",
													"Зіграй у хитрого сніговика, щоб виграти більше монет",
													"Joue au bonhomme de neige rusé pour gagner plus de monnaies",
													"Spiele den kleveren Schneeman, um mehr Münzen zu gewinnen",
													"Juega con el astuto muñeco de nieve para ganar más monedas"));
		
		hash.Add("TUTORIAL_114", new Text("Play the Treasure Cave to win more coins",
													"Сыграй в пещеру сокровищ, чтобы выиграть больше монет",
													"Зіграй в печеру скарбів, щоб виграти більше монет",
													"Joue à la cave de trésors  pour gagner plus de monnaies",
													"Spiel in der Schatzhöhle um mehr Münzen zu gewinnen",
													"Juega con la cueva mágica para ganar más monedas"));
		
		// Slot Machine (Fortune Well) scene
		hash.Add("TUTORIAL_150", new Text("Do you feel lucky? You could win some more coins, but be careful though, your coins may fall into the well.", 
													"Чувствуешь, что повезет? Ты можешь выиграть еще немного монет, но все же будь осторожен: монеты могут упасть в колодец.",
													"Відчуваєш, що пощастить? Ти можеш виграти ще трохи монет, та будь обережним: монети можуть впасти до криниці.",
													"Tu sens que tu auras de la chance? Tu peux gagner encore un peu de monnaies mais fais attention : tes monnaies peuvent tomber dans le puits.",
													"Fühlst Du, dass Du Glück hast? Du kannst einige weitere Münzen gewinnen, dennoch sei vorsichtig: deine Münzen können in den Brunnen fallen.",
													"¿Te sientes con suerte? Puedes ganar más monedas, pero aún así, ten cuidado: tus monedas pueden caer en el pozo."));
		
		hash.Add("TUTORIAL_151", new Text("Click here to start the spin",
													"Нажмите сюда, чтобы начать игру",
													"Натисни сюди, щоб почати гру",
													"Appuie ici pour commencer la rotation",
													"Drehung zu beginnen",
													"Haz clic aquí para iniciar la rotación"));
		
		hash.Add("TUTORIAL_152", new Text("Congratulations! You just won some coins. You can increase your bet and play again",
													"Поздравляю! Ты только что выиграл несколько монет. Ты можешь увеличить ставку и сыграть снова.",
													"Вітаю! Ти тільки що виграв декілька монет. Ти можеш збільшити ставку і зіграти знову.",
													"Félicitations! Tu viens de gagner quelques pièces de monnaie. Tu peux augmenter les taux et essayer de nouveau.",
													"Glückwunsch! Du hast gerade mehrere Münzen gewonnen. Du kannst den Einsatz erhöhen und wieder spielen.",
													"¡Felicidades! Acabas de ganar monedas. Puedes aumentar tu apuesta y volver a jugar."));
		
		hash.Add("TUTORIAL_153", new Text("You can see the winning well combinations here", 
													"Выигрышные комбинации колодца удачи ты можешь посмотреть тут",
													"Виграшні комбінації колодязя удачі ти можеш подивитися тут",
													"Tu peux regarder ici les combinaisons heureuses du puits de fortune ",
													"Die Gewinnkombinationen des Glücksbrunnens kannst du hier ansehen.",
													"Se puede ver aquí las combinaciones ganadoras."));
		
		hash.Add("TUTORIAL_154", new Text("To exit, press here", 
													"Чтобы выйти, нажми сюда",
													"Щоб вийти, натисни сюди",
													"Pour sortir appuie ici",
													"Hier drücken, um abzumelden",
													"Para salir, pulsa aquí"));
		
		// Weapon Shop and Upgrades shop
		hash.Add("TUTORIAL_200", new Text("To be the best you can take more powerful weapon, upgrade Robots and use Bonuses",
													"Чтобы быть лучшим ты можешь брать более мощное оружие, улучшать роботов и использовать бонусы",
													"Щоб бути кращим ти можеш брати потужнішу зброю, покращувати роботів і використати бонуси",
													"Pour être le meilleur tu peux prendre une arme plus puissante, améliorer des robots et utiliser les bonus",
													"Um der Beste zu sein, kannst du stärkere Waffen nehmen, die Roboter verbessern und Bonuse nutzen",
													"Para ser el mejor, puedes escoger un arma más poderosa, actualizar a los robots y aprovechar los bonos"));
		
		hash.Add("TUTORIAL_201", new Text("Bonuses are an effective means to achieve the best results. Check, maybe you have something", 
													"Бонусы, это эффективное средство для достижения лучших результатов. Посмотри, возможно у тебя завалялось что-то",
													"Бонуси, це ефективний засіб для досягнення кращих результатів. Подивися, можливо у тебе завалялось щось",
													"Les bonus c'est un procédé efficace pour améliorer les résultats. Regarde, peut-être tu as quelque chose",
													"Bonuse sind ein wirksames Mittel für bessere Ergebnisse. Schau, vielleicht hast du was",
													"Los bonos son un medio eficaz para lograr los mejores resultados. Comprueba, tal vez tienes algo"));
		
		hash.Add("TUTORIAL_202", new Text("Take the Dynamite. You can kill more Ducks using it", 
													"Возьми динамит. С его помощью ты сможешь убить еще больше уток",
													"Візьми динаміт. З його допомогою ти зможеш убити ще більше качок",
													"Prends la dynamite. Avec ça tu peux tirer encore plus de canards",
													"Nimm das Dynamit. Damit kannst du noch mehr Enten schlagen.",
													"Escoge la dinamita. Podrás matar más patos al usarlo."));
		
		hash.Add("TUTORIAL_203", new Text("Remember, you can be a sly Fox and get more coins here",
													"Помни, ты можеш быть хитрым лисом и получить больше монет здесь",
													"Пам'ятай, ти можеш бути хитрим лисом і отримати більше монет тут",
													"Rappelle-toi que tu peux être le renard rusé et obtenir plus de monnaies ici",
													"Merke dir, du kannst den schlauen Fuchs spielen und mehr Münzen hier kriegen",
													"Recuerda, puedes ser un zorro astuto y conseguir más monedas aquí."));
		
		hash.Add("TUTORIAL_204", new Text("You have collected enough coins to buy a gun. With it, you can shoot more ducks!", 
													"Ты насобирал достаточно монет, чтобы купить пистолет. С его помощью ты сможешь подстрелить еще больше уток!",
													"Ти назбирав досить монет, щоб купити пістолет. З його допомогою ти зможеш підстрілити ще більше качок!",
													"Tu as ramassé assez de monnaies pour acheter un pistolet. Avec ça tu peux tirer encore plus de canards!",
													"Du hast genug Münzen gesammelt und kannst eine Pistole kaufen. Damit kannst du noch mehr Enten schießen!",
													"Has recogido suficientes monedas para comprar un arma de fuego. ¡Con esta arma, podrás disparar a más patos!"));
		
		hash.Add("TUTORIAL_205", new Text("You can take assistant to the hunt",
													"Ты можешь взять на охоту помощника",
													"Ти можеш узяти на полювання помічника",
													"Tu peux prendre un assistant à la chasse",
													"Du kannst einen Helfer auf die Jagd nehmen",
													"Puedes coger contigo a un ayudante a la caza."));
		//-----------------------------------------------------
		
		hash.Add("TUTORIAL_210", new Text("You can use items in the slots during gameplay. Click Equip button to place bonus in the slot", 
													"В слотах для бонусов находятся предметы, которые ты можешь использовать в игре. Нажми на кнопку взять чтобы переместить бонус в слот",
													"У слотах для бонусів знаходяться предмети, які ти можеш використати в грі. Натисни на кнопку узяти щоб перемістити бонус в слот",
													"Dans les cases pour les bonus se trouvent des objets que tu peux utiliser dans le jeu. Appuie le bouton pour mettre un bonus dans la case",
													"In den Bonus-Slots befinden sich Gegenstände, die du im Spiel benutzen kannst. Drück auf die Taste Nehmen, um den Bonus in den Slot zu verschieben",
													"Puedes usar los elementos de las ranuras durante el juego. Haz clic en el botón \"Equipo\" para colocar bonos en la ranura."));
		
		hash.Add("TUTORIAL_211", new Text("Take Robot helper along. Click Equip button to place Robot in the slot",
													"Возьми робота помощника ссобой. Нажми на кнопку взять чтобы переместить робота в слот",
													"Візьми робота помічника з собою. Натисни на кнопку узяти щоб перемістити робота в слот",
													"Prends le robot assistant avec toi. Appuie le bouton pour mettre le robot dans la case",
													"Nimm einen Roboter-Helfer. Drück auf die Taste Nehmen, um den Roboter in den Slot zu verschieben",
													"Cógete contigo a un robot como ayudante. Haz clic en el botón \"Equipo\" para colocar el Robot en la ranura."));
		
		
		//--------------Set 1===============
		hash.Add("TUTORIAL_212", new Text("You will use this weapon to hunt Ducks",
													"С этим оружием ты пойдешь охотиться на уток",
													"З цією зброєю ти підеш полювати на качок",
													"Avec cette arme tu vas aller chasser les canards",
													"Mit dieser Waffe wirst du auf die Entenjagd gehen",
													"Vas a utilizar esta arma para cazar patos"));
		
		// Suffixes 213 to 220 hold lock and purchase messages. 213 to 215 concern weapons (stars,
		// buying, limit), 216, 217, 219 and 220 concern robots, and 218 concerns a bonus. Each
		// reason has its own number.
		hash.Add("TUTORIAL_213", new Text("This weapon is locked. Get more stars and unlock the weapon", 
													"Оужие недоступно. Получи больше звезд и ты сможешь использовать его",
													"Зброя недоступна. Отримай більше зірок і ти зможеш використати її",
													"L'arme n'est pas disponible. Obtiens plus d'étoiles et tu pourras l'utiliser ",
													"Die Waffe ist nicht verfügbar. Bekomme mehr Sterne, um sie benutzen zu können.",
													"Esta arma está bloqueada. Obtén más estrellas y el arma se desbloqueará."));			
		
		hash.Add("TUTORIAL_214", new Text("You must buy this weapon before you can use it", 
													"Ты должен купить это оружие, прежде чем ты сможешь использовать его",
													"Ти повинен купити цю зброю, перш ніж ти зможеш використати її",
													"Tu dois acheter cette arme avant de pouvoir l'utiliser",
													"Du musst zuerst diese Waffe kaufen, um sie benutzen zu können",
													"Tienes que comprar esta arma y solo después podrás usarlo."));
		
		hash.Add("TUTORIAL_215", new Text("This weapon is locked because it has reached its limit. You have to wait to use it", 
													"Это оружие недоступно, поскольку исчерпало свой ресурс. Чтобы использовать его, придется подождать",
													"Ця зброя недоступна, оскільки вичерпала свій ресурс. Щоб використати її доведеться почекати",
													"Cette arme n'est pas disponible car elle est hors de service. Pour l'utiliser tu dois attendre",
													"Diese Waffe ist nicht verfügbar, weil sie ihre Betriebsquellen ausgenutzt hat. Um sie wieder zu benutzen, muss man eine Weile warten",
													"Esta arma está bloqueada debido a que ha llegado a su límite. Tienes que esperar un tiempo para usarlo de nuevo."));
		
		hash.Add("TUTORIAL_216", new Text("This Robot is locked, because it has reached its limit. You have to wait to use it", 
													"Этот робот недоступен, поскольку исчерпал свой ресурс. Чтобы использовать его, придется подождать",
													"Цей робот недоступний, оскільки вичерпав свій ресурс. Щоб використати його, доведеться почекати",
													"Ce robot n'est pas disponible car il est hors de service. Pour l'utiliser il faut attendre",
													"Dieser Roboter ist nicht verfügbar, weil er seine Betriebsquellen ausgenutzt hat. Um ihn wieder zu benutzen, muss man eine Weile warten",
													"Este robot está bloqueado, ya que ha llegado a su límite. Tienes que esperar un tiempo para usarlo de nuevo."));
		
		hash.Add("TUTORIAL_217", new Text("You have to buy a robot before you can use it", 
													"Ты должен купить робота, прежде чем сможешь использовать его",
													"Ти повинен купити робота, перш ніж зможеш використати його",
													"Tu dois acheter le robot avant que tu puisse l'utiliser",
													"Du musst zuerst den Roboter kaufen, um ihn benutzen zu können",
													"Tienes que comprar al Robot antes de poder usarlo."));
		
		hash.Add("TUTORIAL_218", new Text("Complete Granny’s quest to use this Bonus", 
													"Чтобы использовать этот бонус, выполни бабкино задание",
													"Щоб використати цей бонус, виконай бабусино завдання",
													"Afin d'utiliser ce bonus exécute la mission de la vieille",
													"Um diesen Bonus zu nutzen, erledige Omas Aufgabe",
													"Para usar este Bono, realiza la misión de la  yaya."));
		
		hash.Add("TUTORIAL_219", new Text("Complete Granny’s quest to use this Robot", 
													"Чтобы использовать робота, выполни бабкино задание",
													"Щоб використати робота, виконай бабусино завдання",
													"Afin d'utiliser le robot exécute la mission de la vieille",
													"Um den Roboter zu benutzen, erledige Omas Aufgabe",
													"Para usar este Robot, realiza la misión de la  yaya."));
		
		hash.Add("TUTORIAL_220", new Text("This Robot is locked. Get more stars and unlock the Robot", 
													"Робот недоступен. Получи больше звезд и ты сможешь использовать его",
													"Робот недоступний. Отримай більше зірок і ти зможеш використати його",
													"Le robot n'est pas disponible. Obtiens plus d'étoiles et tu pourras l'utiliser",
													"Der Roboter ist nicht verfügbar. Bekomme mehr Sterne und dann kannst du ihn benutzen",
													"Este robot está bloqueado. Obtén más estrellas y el Robot se desbloqueará."));
 		//---------------------------------------------------------------------
		
		hash.Add("TUTORIAL_250", new Text("Do you feel lucky? You could win some more coins, but be careful though, your coins may into the snow",
													"Чувствуешь, что повезет? Ты можешь выиграть еще немного монет, но все же будь осторожен: монеты могут упасть в снег",
													"Відчуваєш, що пощастить? Ти можеш виграти ще трохи монет, та будь обережним: монети можуть впасти у сніг",
													"Tu sens que tu auras de la chance? Tu peux gagner encore un peu de monnaies mais fais attention: tes monnaies peuvent tomber dans la neige",
													"Fühlst Du, dass Du Glück hast? Du kannst einige weitere Münzen gewinnen, dennoch sei vorsichtig: deine Münzen können in den Schnee fallen",
													 "¿Te sientes con suerte? Puedes ganar más monedas, pero aún así, ten cuidado: tus monedas pueden caer en la nieve"));
		
		hash.Add("TUTORIAL_251", new Text("Guess, in which box did the tricky snowman hide the gift?",
													"Угадай, в какой коробке снеговик спрятал подарок?",
													"Вгадай, в якій коробці хитрий сніговик сховав подарунок?",
													"Devine dans quelle boîte le bonhomme de neige rusé a caché le cadeau?",
													"Rate in welchem Kasten hat der schlauer Schneemann das Geschenk versteckt?",
													"Adivina, ¿en qué caja el muñeco de nieve ha escondido el regalo?"));
		
		hash.Add("TUTORIAL_300", new Text("Do you feel lucky? You could win some more coins, but be careful though, your coins may fall behind a rock",
													"Чувствуешь, что повезет? Ты можешь выиграть еще немного монет, но все же будь осторожен: монеты может завалить камнями",
													"Відчуваєш, що пощастить? Ти можеш виграти ще трохи монет, та будь обережним: монети може завалити камінням",
													"Tu sens que tu auras de la chance? Tu peux gagner encore un peu de monnaies mais fais attention: tes monnaies peuvent être chargées de cailloux",
													"Fühlst Du, dass Du Glück hast? Du kannst einige weitere Münzen gewinnen, dennoch sei vorsichtig: deine Münzen können mit Steinen \u200B\u200Bverschüttet warden",
													"¿Te sientes con suerte? Puedes ganar más monedas, pero aún así, ten cuidado: tus monedas pueden ser aborrotadas de piedras"));
        
		hash.Add("TUTORIAL_301", new Text("Guess, in which scoop the treasures of the cave are?",
													"Угадай, в каком ковше сокровища пещеры?",
													"Вгадай, в якому ковші скарби печери?",
													"Devine dans quelle benne se trouvent les trésors de la cave?",
													"Rate in welcher Schaufel sich der Schatz der Höhle befindet?",
													"Adivina, ¿en qué olla están escondidos los tesoros de la cueva?"));
		
		// Loading screen Tips
		hash.Add("TUTORIAL_LOADING_01", new Text("Remember to collect coins to buy upgrades and new weapons", 
													"Не забывай собирать монеты, чтобы купить обновления и новые виды оружия",
													"Не забувай збирати монети, щоб купити оновлення і нові види зброї",
													"N'oublie pas de ramasser les monnaies pour acheter des actualisations et la nouvelle arme",
													"Vergiss nicht Münzen zu sammeln, um Aufrüstung und neue Waffen zu kaufen",
													"Acuérdate de recoger las monedas para comprar el mejor equipo y nuevas armas."));
		
		// The loading tips use two-digit suffixes, "01" to "17". "TUTORIAL_LOADING_" + 2 gives
		// "TUTORIAL_LOADING_2", which has no entry; the number has to be formatted with two
		// digits, as in "02", to find this one.
		hash.Add("TUTORIAL_LOADING_02", new Text("Weapon upgrade decreases its recharge time and increases lethal", 
													"Улучшение оружия сокращает время его востановления и увеличивает смертоносность",
													"Поліпшення зброї скорочує час його востановления і збільшує смертоносність",
													"L'amélioration de l'arme réduit le temps de renouvellement et augmente l'efficacité",
													"Die Verbesserung der Waffe verringert ihre Erholzeit und erhöht ihre Tödlichkeit",
													"Actualización de armas disminuye tu tiempo de recarga y aumenta letalidad."));
		
		hash.Add("TUTORIAL_LOADING_03", new Text("Collect bonuses and coins during weapon recharge", 
													"Собирай бонусы и монеты в момент перезарядки оружия",
													"Збирай бонуси і монети у момент перезарядки зброї",
													"Ramasse les bonus et les monnaies au moment de recharge de l'arme",
													"Sammle Bonuse und Münzen beim Umladen der Waffe",
													"Recoge bonos y monedas durante la recarga de armas."));
		
		hash.Add("TUTORIAL_LOADING_04", new Text("Dodge attacking Ducks", 
													"Уворачивайся от атакующих уток",
													"Ухиляйся від атакуючих качок",
													"Esquive des canards attaquants",
													"Vermeide attackierende Enten",
													"Esquívate de los patos atacantes."));
		
		// Tips 05, 06 and 07 name Dynamite, Grenade and Time Bomb in English, the same names as
		// the ITEM_NAME_ entries for ITEM_BONUS_DINAMITE, ITEM_BONUS_GRENADE and
		// ITEM_BONUS_DINAMITE_TIMER_RED. The tips hold their own copies, so renaming an item
		// leaves them unchanged.
		hash.Add("TUTORIAL_LOADING_05", new Text("Attack with Dynamite during recharge", 
													"Атакуй динамитом во время перезарядки",
													"Атакуй динамітом під час перезарядки",
													"Attaque avec la dynamite au moment de recharge",
													"Attackiere mit Dynamit beim Umladen",
													"Ataca con dinamita durante la recarga."));
		
		hash.Add("TUTORIAL_LOADING_06", new Text("Attack with Grenade during recharge", 
													"Атакуй лимонкой во время перезарядки",
													"Атакуй лимонкою під час перезарядки",
													"Attaque avec la grenade ovoïde au moment de recharge",
													"Attackiere mit der Granate beim Umladen",
													"Ataca con granada durante la recarga."));
		
		hash.Add("TUTORIAL_LOADING_07", new Text("Attack with Time Bomb during recharge", 
													"Атакуй связкой динамитов во время перезарядки",
													"Атакуй зв'язкою динаміту під час перезарядки",
													"Attaque avec une batterie de dynamite au moment de recharge",
													"Attackiere mit einem Dynamit-Bündel beim Umladen",
													"Ataca con bomba durante la recarga."));
		
		hash.Add("TUTORIAL_LOADING_08", new Text("Use Magnet to collect coins",
													"Используй магнит для сбора монет",
													"Використай магніт для збору монет",
													"Utilise un aimant pour ramasser les monnaies",
													"Benutze den Magnet für Münzensammlung",
													"Usa el imán para recoger las monedas."));
		
		hash.Add("TUTORIAL_LOADING_09", new Text("Use Robots to improve game results", 
													"Используй роботов для улучшения игровых результатов",
													"Використай роботів для поліпшення ігрових результатів",
													"Utilise les robots pour améliorer les résultats du jeu",
													"Nutze die Roboter für die Verbesserung der Spielergebnisse",
													"Usa Robots para mejorar los resultados del juego."));
		
		hash.Add("TUTORIAL_LOADING_10", new Text("Use Additional Time Bonus to achieve the best scores", 
													"Используй бонусы дополнительного времени, для достижения лучших рекордов",
													"Використай бонуси додаткового часу, для досягнення кращих рекордів",
													"Utilise les bonus du temps complémentaire pour faire des meilleurs records",
													"Nutze die Bonuse mit Zusatzzeit für bessere Rekorde",
													"Usa los bonos de tiempo adicional para lograr los mejores puntajes."));
		
		hash.Add("TUTORIAL_LOADING_11", new Text("Use Slowdown to improve game results", 
													"Используй замедление, для улучшения игровых результатов",
													"Використай уповільнення, для поліпшення ігрових результатів",
													"Utilise le ralenti pour améliorer les résultats du jeu",
													"Nutze die Verlangsamung für Verbesserung der Spielergebnisse",
													"Usa la Desaceleración para mejorar los resultados del juego."));
		
		hash.Add("TUTORIAL_LOADING_12", new Text("Remember to enter Granny’s room to get new quests", 
													"Не забывай заходить в бабкину комнату за новыми заданиями",
													"Не забувай заходити до бабусиної кімнати за новими завданнями",
													"N'oublie pas d'entrer dans la chambre de la vieille pour obtenir de nouvelles missions ",
													"Vergiss nicht Omas Zimmer für neue Aufgaben zu besuchen",
													"Acuérdate de entrar en la habitación de la yaya para conseguir nuevas misiones."));
		
		hash.Add("TUTORIAL_LOADING_13", new Text("Completing Granny’s quests you can get additional coins and Bonuses", 
													"Выполняя бабкины задания, ты можешь получить дополнительные монеты и бонусы",
													"Виконуючи завдання бабусi, ти можеш отримати додаткові монети і бонуси",
													"En exécutant les missions de la vieille tu peux obtenir des monnaies et des bonus complémentaires",
													"Mit der Erfüllung von Omas Aufgaben kannst du zusätzliche Münzen und Bonuse bekommen",
													"Si realizas las misiones de la yaya, podrás obtener monedas y bonos adicionales."));
		
		hash.Add("TUTORIAL_LOADING_14", new Text("Play the Well more and get easy money", 
													"Играй в колодец удачи чаще и получи легкие деньги",
													"Грай в колодязь удачі частіше і отримай легкі гроші",
													"Joue au puits de fortune plus souvent et obtiens de l'argent facile",
													"Spiel öfter mit dem Glücksbrunnen und bekomme leichtes Geld",
													"Juega el Pozo de Suerte más a menudo y obtén un dinero fácil."));
		
		hash.Add("TUTORIAL_LOADING_15", new Text("Play the Sly Snowman more and get easy money", 
													"Играй в хитрого снеговика чаще и получи легкие деньги",
													"Грай в хитрого сніговика частіше і отримай легкі гроші",
													"Joue au bonhomme de neige rusé et obtiens de l'argent facile ",
													"Spiel öfter mit dem schlauen Schneemann und bekomme leichtes Geld",
													"Juega el Muñeco de Nieve Astuto más a menudo y obtén un dinero fácil."));
		
		hash.Add("TUTORIAL_LOADING_16", new Text("Play the Treasure Cave more and get easy money", 
													"Играй в пещеру сокровищ чаще и получи легкие деньги",
													"Грай в печеру скарбів частіше і отримай легкі гроші",
													"Joue à la cave de trésors plus souvent et obtiens de l'argent facile ",
													"Spiel öfter in der Schatzhöhle und bekomme leichtes Geld",
													"Juega la Cueva del Tesoro más a menudo y obtén un dinero fácil."));
		
		// "Pump Action" matches the English name stored under "ITEM_NAME_" +
		// Config.ITEM_WEAPON_SHOTGUN. The tip does not look that name up, so the two match only as
		// long as both literals are kept the same.
		hash.Add("TUTORIAL_LOADING_17", new Text("Use Pump Action to be able to shoot all Ducks", 
													"Используй дробовик, чтобы успеть подстрелить всех уток",
													"Використай дробовик, щоб встигнути підстрілити усіх качок",
													"Utilise le fusil de plombs pour réussir à tirer tous les canards",
													"Benutze die Flinte, um zu schaffen alle Enten abzuschießen",
													"Usa la escopeta de perdigón para poder disparar a todos los patos."));
	
		//==========================================================
		hash.Add("RATE_TEXT_CAPTION", new Text("Rate our game", 
													"Оцените нашу игру",
													"Оцінить нашу гру",
													"Noter ce jeu",
													"Bewerte dieses Spiel",
													"Califica este juego"));
		
		// RATE_TEXT_CAPTION is the heading, and this entry is the two-line body split by "\n" in
		// every language.
		hash.Add("RATE_TEXT", new Text("If you like our game,\nplease rate it", 
													"Если вам понравилось наша игра,\nпожалуйста, оцените ее",
													"Якщо вам сподобалося наша гра,\nбудь ласка, оцінить її",
													"Si vous avez aimé notre jeu\nveuillez l'évaluer",
													"Wenn Ihnen unser Spiel gefallen hat,\nbitte bewerten Sie es",
													"Si te gusta nuestro juego,\npor favor, puntúalo"));
		
		//SETTINGS-SOCIAL_AUTO-SHARE-ON
		
		hash.Add("SETTINGS-SOCIAL_AUTO-SHARE-ON", new Text("Auto-share ON",
															"Делиться автоматически вкл.",
															"Ділитися автоматично вкл.",
															"Partager automatiquement en marche",
															"Automatisch teilen Ein",
															"Compartir automáticamente - CON."));

		
		// The key contains hyphens as well as an underscore, as does its _ON partner above.
		// Lookups match them character for character; "SETTINGS_SOCIAL_AUTO_SHARE_OFF" is a
		// different string and has no entry.
		hash.Add("SETTINGS-SOCIAL_AUTO-SHARE-OFF", new Text("Auto-share OFF", 
															"Делиться автоматически выкл.",
															"Ділитися автоматично выкл.",
															"Partager automatiquement arrêté",
															"Automatisch teilen Aus",
															"Compartir automáticamente - DESCON."));
		
		// The English "Logout" differs from the "Exit" of EXIT_DIALOG_TITLE, while the Russian,
		// Ukrainian and French strings of both entries are identical. Separate keys let the
		// English differ while the other languages coincide.
		hash.Add("SETTINGS-SOCIAL_LOGOUT", new Text("Logout", 
															"Выход",
															"Вихід",
															"Sortie",
															"Ausloggen",
															"Salir"));
		
		// The EULA_ labels in several languages are stored already shortened with dots and
		// hyphens. GetText returns them as stored and does no length fitting.
		hash.Add("EULA_EULA", new Text("EULA", 
															"Лицензионное соглашение",
															"Ліц. угода",
															"Contrat de licence",
															"Endben.-Liz.-Vertr.",
															"Licencia de usuario"));
		
		hash.Add("EULA_PRIVACY", new Text("Privacy and Cookie Policy", 
															"Конфиден-ть/идентиф-я",
															"Конф. и ідентификація",
															"Données person. & cookies",
															"Datensch. & Cookies",
															"Privacidad y cookies"));
		
		hash.Add("EULA_TOS", new Text("Terms of Service", 
															"Предоставление услуг",
															"Умови обслуговування",
															"Conditions",
															"Nutz.-Bed.",
															"T. de servicio"));
		
		hash.Add("EULA_CREDITS", new Text("Credits", 
															"Авторы",
															"Автори",
															"Auteurs",
															"Autoren",
															"Créditos"));
		
		// This entry lists each language's name written in that language, in the slot order used
		// throughout. Looking it up under the current language gives that language's own name, so
		// a language button labels itself.
		hash.Add("SETTINGS_LANG", new Text("English",
															"Русский",
															"Українська",
															"Français",
															"Deutsch",
															"Español"));
		
		hash.Add("SETTINGS_SOUND", new Text("Sound",
															"Звук",
															"Звук",
															"Son",
															"Laut",
															"Sonido"));
		
		hash.Add("SETTINGS_SOUNDON", new Text("Sound on",
															"Звук вкл.",
															"Звук вкл.",
															"Son en marche",
															"Laut Ein",
															"Sonido activado"));
		
		hash.Add("SETTINGS_SOUNDOFF", new Text("Sound off",
															"Звук выкл.",
															"Звук выкл.",
															"Son arrêté",
															"Laut Aus",
															"Sonido desactivado"));
				
		// The English here is "Gyro", shorter than the "gyroscope" of TOPPANEL_GYRO_TEXT. Each key
		// returns only its own wording.
		hash.Add("SETTINGS_USECONTROLS", new Text("Gyro", 
																"Гироскоп",
																"Гіроскоп",
																"Gyroscope",
																"Gyroskop",
																"Giroscopio"));
				
		// The key is the prefix "SETTINGS_" alone. Because an entry exists under it, a lookup of
		// exactly that string is found and not logged.
		hash.Add("SETTINGS_", new Text("",
															"",
															"",
															"",
															"",
															""));
		
		hash.Add("SETTINGS_ABOUT", new Text("About", 
															"Об игре",
															"Про гру",
															"Infos",
															"Über",
															"Acerca de"));
		
		hash.Add("SETTINGS_RESET", new Text("Reset", 
															"Сброс",
															"Скидання",
															"Annulation ",
															"Löschung",
															"Reajuste"));
		
		// The keys are the bare words "YES" and "NO". Lookups are case-sensitive, so "Yes" or "no"
		// find nothing and come back unchanged.
		hash.Add("YES", new Text("Yes", 
															"Да",
															"Так",
															"Oui",
															"Ja",
															"SÍ"));
		
		hash.Add("NO", new Text("No", 
															"Нет",
															"Ні",
															"Non",
															"Nein",
															"No"));
		
		// The key is spelled "SETTINGS_RESTOREPURCHACES", and a caller has to match that spelling
		// exactly to get this entry.
		hash.Add("SETTINGS_RESTOREPURCHACES", new Text("Restore purchases",
															"Восстановить покупки",
															"Відновити покупки",
															"Renouveller les achats",
															"Einkäufe zurücksetzten",
															"Reanudar las compras"));
		
		// The Facebook and Twitter popups mention this menu as "Settings/Social" inside their own
		// texts. That wording is not taken from this entry, so changing the label here leaves
		// those sentences as they are.
		hash.Add("SETTINGS_SOCIAL",		new Text("Social",
															"Соц. сети",
															"Соц. мережі",
															"Réseaux sociaux",
															"Soziale Netzwerke",
															"Redes Sociales"));
		
		//--------Оружие-----------
		hash.Add("ITEM_NAME_"+Config.ITEM_WEAPON_ROGATKA, new Text("Sling Shot", 		
																	"Рогатка", 
																	"Рогатка", 
																	"Lance-pierre", 
																	"Steinschleuder", 
																	"Cabestrillo"));
		
		// Item keys are built at run time from the prefix and a Config constant, here "ITEM_NAME_"
		// + Config.ITEM_WEAPON_PISTOLS. The resulting string depends on that constant's value. If
		// two constants used with the same prefix held the same value, the second Add would throw
		// ArgumentException and stop Init partway.
		hash.Add("ITEM_NAME_"+Config.ITEM_WEAPON_PISTOLS, new Text("Pistol", 
																	"Пистолет", 
																	"Пістолет", 
																	"Pistolet", 
																	"Pistole", 
																	"Pistola"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_WEAPON_DOUBLE_SHOTGUN, new Text("Double Barrel", 
																	"Двустволка", 
																	"Двостволка", 
																	"Fusil", 
																	"Doppelflinte", 
																	"Fusil"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_WEAPON_SHOTGUN, new Text("Pump Action", 
																	"Дробовик", 
																	"Дробовик", 
																	"Shotgun", 
																	"Flinte", 
																	"Escopeta"));
		
		// The English name of ITEM_WEAPON_UZI is "Machine Pistol", while the quest text under
		// "QUEST_DESCRIPTION_17_1" says "Auto Pistol". They are separate strings, not lookups of
		// this entry.
		hash.Add("ITEM_NAME_"+Config.ITEM_WEAPON_UZI, new Text("Machine Pistol", 
																	"Автомат", 
																	"Автомат", 
																	"Mitraillette", 
																	"Sturmgewehr", 
																	"Metralleta"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_WEAPON_RIFLE, new Text("Rifle", 
																	"Снайперка", 
																	"Снайперка", 
																	"Fusil à lunette", 
																	"Fernrohrbüchse", 
																	"Rifle"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_WEAPON_GRANAGE_GUN, new Text("Grenade Gun", 
																	"Гранатомет", 
																	"Гранатомет", 
																	"Lance-grenade", 
																	"Launcher", 
																	"Lanzagranadas"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_WEAPON_ELECTRO, new Text("Electro Gun", 
																	"Электрошок", 
																	"Електрошок", 
																	"Electrochoc", 
																	"Elektroschock", 
																	"Electrochoque"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_WEAPON_PLASMA_GUN, new Text("Plasma Gun", 
																	"Плазмаган", 
																	"Плазмаган", 
																	"Pistolet à plasma", 
																	"Plasmagewehr", 
																	"Pistola de Plasma"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_WEAPON_BAZUKA, new Text("Bazooka", 
																	"Базука", 
																	"Базука", 
																	"Bazooka", 
																	"Bazooka", 
																	"Bazuca"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_WEAPON_PISTOLS_UPDATE, new Text("Rail Gun", 
																	 		"Пулемет", 
																	 		"Кулемет", 
																	 		"Mitrailleuse", 
																			"Turret", 
																			"Ametralladora"));
		
		// This literal key shares the "ITEM_DESCRIPTION_" prefix with the Config-based keys below.
		// If a Config constant used there equalled "WEAPON_LOCKED", "ROBOT_LOCKED", "NEEDBUY" or
		// "NEEDBUY_ROBOT", the later Add would build an existing key and throw.
		hash.Add("ITEM_DESCRIPTION_WEAPON_LOCKED",	new Text("To unlock the weapon complete more quests", 	
																		"Не хватает звезд для разблокировки оружия",	
																		"Бракує зірок для розблокування зброї",	
																		"Pas assez d'étoiles pour débloquer l'arme",
																		"Nicht genug Sterne fürs Entriegeln der Waffe",
																		"Para desbloquear las armas completa más misiones"));
		
		hash.Add("ITEM_DESCRIPTION_ROBOT_LOCKED",	new Text("To unlock the robot complete more quests", 	
																		"Не хватает звезд для разблокировки робота",	
																		"Бракує зірок для розблокування робота",	  
																		"Pas assez d'étoiles pour débloquer le robot",
																		"Nicht genug Sterne fürs Entriegeln des Roboters",
																		"Para desbloquear el robot completa más misiones"));
		
		// ITEM_DESCRIPTION_NEEDBUY speaks of the weapon and ITEM_DESCRIPTION_NEEDBUY_ROBOT of the
		// robot. The longer key is not found by looking up the shorter one; each is matched whole.
		hash.Add("ITEM_DESCRIPTION_NEEDBUY",		new Text("To use this weapon buy it", 						
																	"Для использования оружия купите его",			
																	"Для використання зброї купiть її",		  
																	"Afin d'utiliser l'arme achetez-la ",
																	"Waffe kaufen, um sie zu nutzen",
																	"Para utilizar este arma, cómpralo"));
		
		hash.Add("ITEM_DESCRIPTION_NEEDBUY_ROBOT",	new Text("To use this robot buy it", 						
																	"Для использования робота купите его",			
																	"Для використання робота купiть його",
																	"Afin d'utiliser le robot achetez-le ",
																	"Roboter kaufen, um ihn zu nutzen",
																	"Para utilizar este robot, cómpralo"));
		
		//---------Бонусы------------
		hash.Add("ITEM_NAME_"+Config.ITEM_BONUS_CLOCK_BLUE, new Text("Additional time",
																		"Доп.время",	
																		"Дод.час",		
																		"Temps complémentaire",
																		"Zusatzzeit",
																		"tiempo adicional"));
		
		// The blue, green and red clock bonuses share one name in all six languages, so the name
		// alone does not tell them apart. Their ITEM_DESCRIPTION_ entries further down carry the
		// differing second counts.
		hash.Add("ITEM_NAME_"+Config.ITEM_BONUS_CLOCK_GREEN, new Text("Additional time",
																		"Доп.время",	
																		"Дод.час",		
																		"Temps complémentaire",
																		"Zusatzzeit",
																		"tiempo adicional"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_BONUS_CLOCK_RED, new Text("Additional time",
																		"Доп.время",	
																		"Дод.час",		
																		"Temps complémentaire",
																		"Zusatzzeit",
																		"tiempo adicional"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_BONUS_DINAMITE, new Text("Dynamite",
																		"Динамит",	
																		"Динаміт",		
																		"Dynamite",
																		"Dynamit",
																		"Dinamita"));
		
		// Under ITEM_BONUS_DINAMITE_TIMER_RED the English name is "Time Bomb". The pack built from
		// ITEM_PACK_DINAMITE_TIMER_RED further down is named "Sticks of Dynamite". The two keys
		// come from different constants and hold different texts.
		hash.Add("ITEM_NAME_"+Config.ITEM_BONUS_DINAMITE_TIMER_RED, new Text("Time Bomb",
																		"Связка динамитов",	
																		"Зв'язка динаміту",		
																		"Batterie de dynamite",
																		"Dynamit-Bündel",
																		"Atado de Bombas"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_BONUS_GRENADE, new Text("Grenade",
																		"Лимонка",	
																		"Лимонка",		
																		"Grenade ovoïde",
																		"Granate",
																		"Granada de piña"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_BONUS_SHIELD, new Text("Shield",
																		"Щит",	
																		"Щит",		
																		"Ecran",
																		"Schild",
																		"Escudo"));
		
		// The three slowdown bonuses also share one name. As with the clocks, only their
		// descriptions separate them.
		hash.Add("ITEM_NAME_"+Config.ITEM_BONUS_SLOW_GREEN, new Text("Slowdown",
																		"Замедление",	
																		"Уповільнення",		
																		"Ralenti",
																		"Verlangsamung",
																		"Ralentización"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_BONUS_SLOW_RED, new Text("Slowdown",
																		"Замедление",	
																		"Уповільнення",		
																		"Ralenti",
																		"Verlangsamung",
																		"Ralentización"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_BONUS_SLOW_BLUE, new Text("Slowdown",
																		"Замедление",	
																		"Уповільнення",		
																		"Ralenti",
																		"Verlangsamung",
																		"Ralentización"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_BONUS_MAGNET, new Text("Magnet",
																		"Магнит",	
																		"Магніт",		
																		"Aimant",
																		"Magnet",
																		"Imán"));
		
		// The three health items, unlike the clocks and slowdowns, have distinct names: pill,
		// medical bandage and medicine chest.
		hash.Add("ITEM_NAME_"+Config.ITEM_BONUS_HEALTH1, new Text("Pill",
																		"Пилюля",	
																		"Пігулка",		
																		"Pilule",
																		"Pille",
																		"Píldora"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_BONUS_HEALTH2, new Text("Medical bandage",
																		"Медицинский бинт",	
																		"Медичний бинт",		
																		"Bande pansement",
																		"Rollbinde",
																		"Vendaje médico"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_BONUS_HEALTH3, new Text("Medicine chest",
																		"Аптечка",	
																		"Аптечка",		
																		"Trousse de pharmacie",
																		"Medizinkasten",
																		"Botiquín"));
		
		
		// These descriptions are added in the order green, blue, red, with 3, 7 and 15 seconds,
		// while the names above went blue, green, red. Insertion order into a Dictionary plays no
		// part in lookup, so these calls can be reordered freely as long as no key repeats.
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_BONUS_CLOCK_GREEN, new Text("Adds 3 seconds to the play game", 
																		"Добавляет 3 секунд к игровому времени",
																		"Додає 3 секунд до ігрового часу",
																		"Ajoute 3 secondes au temps du jeu",
																		"Fügt 3 Sekunden zur Spielzeit zu",
																		"Añade 3 segundos al tiempo del juego"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_BONUS_CLOCK_BLUE, new Text("Adds 7 seconds to the play game", 
																		"Добавляет 7 секунд к игровому времени",
																		"Додає 7 секунд до ігрового часу",
																		"Ajoute 7 secondes au temps du jeu",
																		"Fügt 7 Sekunden zur Spielzeit zu",
																		"Añade 7 segundos al tiempo del juego"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_BONUS_CLOCK_RED, new Text("Adds 15 seconds to the play game", 
																		"Добавляет 15 секунд к игровому времени",
																		"Додає 15 секунд до ігрового часу",
																		"Ajoute 15 secondes au temps du jeu",
																		"Fügt 15 Sekunden zur Spielzeit zu",
																		"Añade 15 segundos al tiempo del juego"));
		
		// The three explosive descriptions rank their damage only in words: minor here, major for
		// DINAMITE_TIMER_RED, medium for GRENADE. No damage figure is stored in this table.
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_BONUS_DINAMITE, new Text("Causes minor damage within the blast radius", 
																		"Наносит малый урон в радиусе взрыва",
																		"Наносить малий збиток в радіусі вибуху",
																		"Porte peu de dommage dans le rayon d'explosion ",
																		"Verursacht kleinen Schaden im Explosionsradius",
																		"Causa un daño insignificante dentro del radio de la explosión"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_BONUS_DINAMITE_TIMER_RED, new Text("Causes major damage within the blast radius", 
																		"Наносит большой урон в радиусе взрыва",
																		"Наносить великий збиток в радіусі вибуху",
																		"Porte beaucoup de dommage dans le rayon d'explosion ",
																		"Verursacht großen Schaden im Explosionsradius",
																		"Causa un daño importante dentro del radio de la explosión"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_BONUS_GRENADE, new Text("Causes medium damage within the blast radius", 
																		"Наносит средний урон в радиусе взрыва",
																		"Наносить середній збиток в радіусі вибуху",
																		"Porte un dommage moyen dans le rayon d'explosion ",
																		"Verursacht mittleren Schaden im Explosionsradius",
																		"Causa daño medio dentro del radio de la explosión"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_BONUS_SHIELD, new Text("Protects Red Fox from damage for 20 seconds", 
																		"Защищает лиса от ударов на 20 секунд",
																		"Захищає лиса від ударів на 20 секунд",
																		"Protège le renard des coups pour 20 secondes",
																		"Schützt den Fuchs von Schlägen innerhalb von 20 Sekunden",
																		"Protege al Zorro Rojo contra el daño durante 20 segundos"));
		
		// The slowdown texts give 5, 10 and 20 seconds for green, blue and red. Like the clocks
		// (3, 7 and 15), they rise from green to blue to red. The durations exist here only as
		// text.
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_BONUS_SLOW_GREEN, new Text("Slows down all the enemies for 5 seconds", 
																		"Замедляет всех врагов на 5 секунд",
																		"Уповільнює усіх ворогів на 5 секунд",
																		"Ralentit tous les ennemis pour 5 secondes",
																		"Verlangsamt alle Feinde für 5 Sekunden",
																		"Ralentiza a todos los enemigos durante 5 segundos"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_BONUS_SLOW_BLUE, new Text("Slows down all the enemies for 10 seconds", 
																		"Замедляет всех врагов на 10 секунд",
																		"Уповільнює усіх ворогів на 10 секунд",
																		"Ralentit tous les ennemis pour 10 secondes",
																		"Verlangsamt alle Feinde für 10 Sekunden",
																		"Ralentiza a todos los enemigos durante 10 segundos"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_BONUS_SLOW_RED, new Text("Slows down all the enemies for 20 seconds", 
																		"Замедляет всех врагов на 20 секунд",
																		"Уповільнює усіх ворогів на 20 секунд",
																		"Ralentit tous les ennemis pour 20 secondes",
																		"Verlangsamt alle Feinde für 20 Sekunden",
																		"Ralentiza a todos los enemigos durante 20 segundos"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_BONUS_MAGNET, new Text("Collects coins for 10 seconds", 
																		"Затягивает монеты в течении 10 секунд",
																		"Затягує монети протягом 10 секунд",
																		"Attire les monnaies pendant 10 secondes",
																		"Zieht Münzen innerhalb von 10 Sekunden heran",
																		"Recoge las monedas durante 10 segundos"));
		
		// The count in each health description matches the digit at the end of its constant's
		// name: HEALTH1 says 1 unit, HEALTH2 says 2, HEALTH3 says 3.
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_BONUS_HEALTH1, new Text("Repairs Red Fox for 1 unit", 
																		"Лечит повреждения лиса на 1 еденицу",
																		"Лікує ушкодження лиса на 1 одиницю",
																		"Guérit les blessures du renard à une unité",
																		"Heilt die Beschädigungen des Fuchses für 1 Punkt",
																		"Cura al Zorro Rojo por 1 unidad"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_BONUS_HEALTH2, new Text("Repairs Red Fox for 2 units", 
																		"Лечит повреждения лиса на 2 еденици",
																		"Лікує ушкодження лиса на 2 одиницю",
																		"Guérit les blessures du renard à 2 unités",
																		"Heilt die Beschädigungen des Fuchses für 2 Punkte",
																		"Cura al Zorro Rojo por 2 unidades"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_BONUS_HEALTH3, new Text("Repairs Red Fox for 3 units", 
																		"Лечит повреждения лиса на 3 еденици",
																		"Лікує ушкодження лиса на 3 одиницю",
																		"Guérit les blessures du renard à 3 unités",
																		"Heilt die Beschädigungen des Fuchses für 3 Punkte",
																		"Cura al Zorro Rojo por 3 unidades"));
		
		//--------------Роботы==============
		hash.Add("ITEM_NAME_"+Config.ITEM_ROBOT_WOOD, new Text("Barrel Robot", 	
															"Бочка",
															"Бочка",
															"Fût",
															"Faß",
															"Barril"));
		
		// Robot names use the same "ITEM_NAME_" prefix as weapons, bonuses, money and packs. Every
		// Config constant combined with that prefix has to be distinct from all the others, or
		// Init throws on the duplicate.
		hash.Add("ITEM_NAME_"+Config.ITEM_ROBOT_METAL, new Text("Rusty Tin Robot", 
															"Шкарабанка",
															"Шкарабанка",
															"Boîte ",
															"Rostdose",
															"Lata"));
		
		// The key is built from Config.ITEM_ROBOT_ELECTRO, not from Config.ITEM_WEAPON_ELECTRO
		// used for the weapon above. The two produce separate entries only while the two constants
		// hold different values.
		hash.Add("ITEM_NAME_"+Config.ITEM_ROBOT_ELECTRO, new Text("Flash Robot", 
															"Вспышка",
															"Спалах",
															"Détonateur ",
															"Blitz",
															"Flash"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_ROBOT_FREEZ, new Text("Freezer Robot", 
															"Заморозчик",
															"Заморозчик",
															"Congélateur",
															"Frost",
															"Congelador"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_ROBOT_METEOR, new Text("Meteor Robot", 
															"Метеор",
															"Метеор",
															"Météor",
															"Meteor",
															"Meteoro"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_ROBOT_GUN, new Text("Gunner Robot",	
															"Пулеметчик", 
															"Кулеметник", 
															"Mitrailleur",
															"Schütze",
															"Artillero"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_ROBOT_PURPUR, new Text("Purple Robot", 
															"Пурпурчик",
															"Пурпурчик",
															"Pourpre",
															"Purpur",
															"Morado"));
		
		// The collector descriptions grow step by step: WOOD collects coins, METAL coins and
		// bonuses, PURPUR coins, bonuses and dead ducks.
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_ROBOT_WOOD, new Text("Helps to collect coins", 
															"Помогает собирать монетки",
															"Допомагає збирати монети",
															"Aide à ramasser les monnaies",
															"Hilft Münzen zu sammeln",
															"Ayuda a recoger las monedas"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_ROBOT_METAL, new Text("Helps to collect coins and bonuses", 
															"Помогает собирать монетки и бонусы",
															"Допомагає збирати монети і бонуси",
															"Aide à ramasser les monnaies et les bonus",
															"Hilft Münzen und Bonuse zu sammeln",
															"Ayuda a recoger las monedas y bonos"));
		
		// The blank line inside the argument list is whitespace between arguments, so this call
		// still passes six strings in the usual order.
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_ROBOT_ELECTRO, new Text("Shoots enemies with an electrical discharge", 
																		 
															"Убивает врагов электро разрядом",
															"Вбиває ворогів електро розрядом",
															"Tue les ennemies par décharge électrique ",
															"Schlägt Feinde mit einem Elektrostrahl ",
															"Mata a los enemigos con descarga eléctrica"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_ROBOT_FREEZ, new Text("Freezes enemies for some time", 
															"Замораживает врагов на некоторое время",
															"Заморожує ворогів на деякий час",
															"Gèle les ennemis pour un moment ",
															"Friert Feinde für eine Weile ein",
															"Congela a los enemigos durante un tiempo dado."));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_ROBOT_METEOR, new Text("Shoots enemies with a fireball", 
															"Убивает врагов огненным шаром",
															"Вбиває ворогів вогняною кулею",
															"Tue les ennemis par boule de feu ",
															"Schlägt Feinde mit einem Feuerball",
															"Mata a los enemigos con una bola de fuego."));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_ROBOT_GUN, new Text("Shoots enemies with a big gun", 
															"Убивает врагов из большой пушки",
															"Вбиває ворогів з великої гармати",
															"Tue les ennemis d'un grand canon ",
															"Schlägt Feinde aus einer großen Büchse",
															"Mata a los enemigos con un arma grande"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_ROBOT_PURPUR, new Text("Helps to collect coins, bonuses and dead ducks", 
															"Собирает монеты, бонусы и тушки",
															"Збирає монети, бонуси і тушки",
															"Ramasse les monnaies, les bonus et les carcasses",
															"Sammelt Münzen, Bonuse und Körper",
															"Ayuda a recoger las monedas, bonos y patos muertos"));
		
		//-------Монеты--------- ////ITEM_MONEY_1
		hash.Add("ITEM_NAME_"+Config.ITEM_MONEY_1, new Text("Handful of coins",
																"Горстка монет",
																"Жменька монет",
																"Poignée de monnaies",
																"Handvoll Münzen",
																"Puñado de monedas"));
		
		// The five money names run handful, bag, barrel, box and chest for ITEM_MONEY_1 to
		// ITEM_MONEY_5.
		hash.Add("ITEM_NAME_"+Config.ITEM_MONEY_2, new Text("Bag of coins",
																"Мешочек монет",
																"Мішечок монет",
																"Petit sac de monnaies",
																"Säckchen mit Münzen",
																"Bolso con monedas"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_MONEY_3, new Text("Barrel of coins",
																"Бочонок монет",
																"Бочонок монет",
																"Fût de monnaies",
																"Fässchen mit Münzen",
																"Barril con monedas"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_MONEY_4, new Text("Box of coins",
																"Сундучок монет",
																"Скринька монет",
																"Caisse de monnaies",
																"Kästchen mit Münzen",
																"Caja con monedas"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_MONEY_5, new Text("Chest of coins",
																"Сундук монет",
																"Скриня монет",
																"Coffre de monnaies",
																"Kiste mit Münzen",
																"Cofre con monedas"));
		
		// The money descriptions begin with a space. Prepending a count leaves a gap: "100" + " of
		// coins for Red Fox’s money-box" gives "100 of coins for Red Fox’s money-box". All five
		// keys hold the same English text as separate entries.
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_MONEY_1, new Text(" of coins for Red Fox’s money-box",
																				" монет в лисью копилку",
																				" монет в лисячу скарбничку",
																				" Monnaies dans la tirelire du renard",
																				" Münzen in die Fuchs-Geldbüchse ",
																				" monedas para la hucha de monedas del Zorro Rojo"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_MONEY_2, new Text(" of coins for Red Fox’s money-box",
																				" монет в лисью копилку",
																				" монет в лисячу скарбничку",
																				" Monnaies dans la tirelire du renard",
																				" Münzen in die Fuchs-Geldbüchse ",
																				" monedas para la hucha de monedas del Zorro Rojo"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_MONEY_3, new Text(" of coins for Red Fox’s money-box",
																				" монет в лисью копилку",
																				" монет в лисячу скарбничку",
																				" Monnaies dans la tirelire du renard",
																				" Münzen in die Fuchs-Geldbüchse ",
																				" monedas para la hucha de monedas del Zorro Rojo"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_MONEY_4, new Text(" of coins for Red Fox’s money-box",
																				" монет в лисью копилкуку",
																				" монет в лисячу скарбничку",
																				" Monnaies dans la tirelire du renard",
																				" Münzen in die Fuchs-Geldbüchse ",
																				" monedas para la hucha de monedas del Zorro Rojo"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_MONEY_5, new Text(" of coins for Red Fox’s money-box",
																				" монет в лисью копилку",
																				" монет в лисячу скарбничку",
																				" Monnaies dans la tirelire du renard",
																				" Münzen in die Fuchs-Geldbüchse ",
																				" monedas para la hucha de monedas del Zorro Rojo"));
		
		//------------Паки--------------
		hash.Add("ITEM_NAME_"+Config.ITEM_PACK_CLOCK_BLUE, new Text("Additional time",
																		"Доп.время",	
																		"Дод.час",		
																		"Temps complémentaire",
																		"Zusatzzeit",
																		"Tiempo Adicional"));
		
		// The pack names repeat the bonus names but sit under keys built from the ITEM_PACK_
		// constants. Small differences, such as the Spanish capitals in "Tiempo Adicional", show
		// only under the pack keys.
		hash.Add("ITEM_NAME_"+Config.ITEM_PACK_CLOCK_GREEN, new Text("Additional time",
																		"Доп.время",	
																		"Дод.час",		
																		"Temps complémentaire",
																		"Zusatzzeit",
																		"Tiempo Adicional"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_PACK_CLOCK_RED, new Text("Additional time",
																		"Доп.время",	
																		"Дод.час",		
																		"Temps complémentaire",
																		"Zusatzzeit",
																		"Tiempo Adicional"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_PACK_DINAMITE, new Text("Dynamite",
																		"Динамит",	
																		"Динаміт",		
																		"Dynamite",
																		"Dynamit",
																		"Dinamita"));
		
		// The English pack name here differs from the "Time Bomb" name of the matching bonus.
		// Which text appears depends on whether the caller builds the key from the pack constant
		// or the bonus constant.
		hash.Add("ITEM_NAME_"+Config.ITEM_PACK_DINAMITE_TIMER_RED, new Text("Sticks of Dynamite",
																		"Связка динамитов",	
																		"Зв'язка динаміту",		
																		"Batterie de dynamite",
																		"Dynamit-Bündel",
																		"Cartucho de dinamita"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_PACK_GRENADE, new Text("Grenade",
																		"Лимонка",	
																		"Лимонка",		
																		"Grenade ovoïde",
																		"Granate",
																		"Granada de piña"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_PACK_SHIELD, new Text("Shield",
																		"Щит",	
																		"Щит",		
																		"Ecran",
																		"Schild",
																		"Escudo"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_PACK_SLOW_GREEN, new Text("Slow down",
																		"Замедление",	
																		"Уповільнення",		
																		"Ralenti",
																		"Verlangsamung",
																		"Ralentizar"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_PACK_SLOW_RED, new Text("Slow down",
																		"Замедление",	
																		"Уповільнення",		
																		"Ralenti",
																		"Verlangsamung",
																		"Ralentizar"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_PACK_SLOW_BLUE, new Text("Slow down",
																		"Замедление",	
																		"Уповільнення",		
																		"Ralenti",
																		"Verlangsamung",
																		"Ralentizar"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_PACK_MAGNET, new Text("Magnet",
																		"Магнит",	
																		"Магніт",		
																		"Aimant",
																		"Magnet",
																		"Imán"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_PACK_HEALTH1, new Text("Pill",
																		"Пилюля",	
																		"Пігулка",		
																		"Pilule",
																		"Pille",
																		"Píldora"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_PACK_HEALTH2, new Text("Medical bandage",
																		"Медицинский бинт",	
																		"Медичний бинт",		
																		"Bande pansement",
																		"Rollbinde",
																		"Vendaje Médico"));
		
		hash.Add("ITEM_NAME_"+Config.ITEM_PACK_HEALTH3, new Text("Medicine chest",
																		"Аптечка",	
																		"Аптечка",		
																		"Trousse de pharmacie",
																		"Medizinkasten",
																		"Botiquín"));
		
		// Pack descriptions also begin with a space, so a count placed in front reads naturally:
		// "5" + " Overtime bonuses in Red Fox's inventory" gives "5 Overtime bonuses in Red Fox's
		// inventory".
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_PACK_CLOCK_BLUE, new Text(" Overtime bonuses in Red Fox's inventory", 	
																		" бонусов доп.времени в инвентарь лиса",
																		" бонусів доп.часу в інвентар лиса",
																		" bonus de temps compl. dans l'outillage du renard",
																		" Zusatzzeit-Bonus ins Fuchs-Inventar",
																		" Bonos de tiempo extra en el inventario del Zorro Rojo"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_PACK_CLOCK_GREEN, new Text(" Overtime bonuses in Red Fox's inventory", 
																		" бонусов доп.времени в инвентарь лиса",
																		" бонусів доп.часу в інвентар лиса",
																		" bonus de temps compl. dans l'outillage du renard",
																		" Zusatzzeit-Bonus ins Fuchs-Inventar",
																		" Bonos de tiempo extra en el inventario del Zorro Rojo"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_PACK_CLOCK_RED, new Text(" Overtime bonuses in Red Fox's inventory", 
																		" бонусов доп.времени в инвентарь лиса",
																		" бонусів доп.часу в інвентар лиса",
																		" bonus de temps compl. dans l'outillage du renard",
																		" Zusatzzeit-Bonus ins Fuchs-Inventar",
																		" Bonos de tiempo extra en el inventario del Zorro Rojo"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_PACK_DINAMITE, new Text(" Sticks of Dynamite in Red Fox's inventory", 
																		" динамитов в инвентарь лиса",
																		" динаміту в інвентар лиса",
																		" dynamite dans l'outillage du renard",
																		" Dynamitstück ins Fuchs-Inventar",
																		" Cartuchos de dinamita en el inventario del Zorro Rojo"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_PACK_DINAMITE_TIMER_RED, new Text(" Time Bomb in Red Fox's inventory", 
																		" динамитопаков в инвентарь лиса",
																		" динамитопаков в інвентар лиса",
																		" batteries de dynamite dans l'outillage du renard",
																		" Dynamit-Bündel ins Fuchs-Inventar",
																		" Bombas de tiempo en el inventario del Zorro Rojo"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_PACK_GRENADE, new Text(" Grenades in Red Fox's inventory", 
																		" гранат в инвентарь лиса",
																		" гранат в інвентар лиса",
																		" grenades dans l'outillage du renard",
																		" Granaten ins Fuchs-Inventar", 	
																		" Granadas en el inventario del Zorro Rojo"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_PACK_SHIELD, new Text(" Shield bonuses in Red Fox's inventory", 
																		" бонусов зищиты в инвентарь лиса",
																		" бонусів зихищення в інвентар лиса",
																		" bonus de protection dans l'outillage du renard",
																		" Schild-Bonuse ins Fuchs-Inventar",
																		" Bonos de protección en el inventario del Zorro Rojo"));
		
		// The three slowdown pack descriptions hold identical texts under three keys, so looking
		// up any of them gives the same sentence.
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_PACK_SLOW_GREEN, new Text(" Snail bonuses in Red Fox's inventory", 
																		" бонусов замедления в инвентарь лиса",
																		" бонусів уповільнення в інвентар лиса",
																		" bonus de ralenti dans l'outillage du renard",
																		" Verlangsamung-Bonuse ins Fuchs-Inventar",
																		" Bonos de Caracol en el inventario del Zorro Rojo"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_PACK_SLOW_RED, new Text(" Snail bonuses in Red Fox's inventory", 
																		" бонусов замедления в инвентарь лиса",
																		" бонусів уповільнення в інвентар лиса",
																		" bonus de ralenti dans l'outillage du renard",
																		" Verlangsamung-Bonuse ins Fuchs-Inventar",
																		" Bonos de Caracol en el inventario del Zorro Rojo"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_PACK_SLOW_BLUE, new Text(" Snail bonuses in Red Fox's inventory", 
																		" бонусов замедления в инвентарь лиса",
																		" бонусів уповільнення в інвентар лиса",
																		" bonus de ralenti dans l'outillage du renard",
																		" Verlangsamung-Bonuse ins Fuchs-Inventar",
																		" Bonos de Caracol en el inventario del Zorro Rojo"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_PACK_MAGNET, new Text(" Magnet bonuses in Red Fox's inventory", 
																		" бонусов магнита в инвентарь лиса",
																		" бонусів магніта в інвентар лиса",
																		" bonus d'aimant dans l'outillage du renard",
																		" Magnet-Bonuse ins Fuchs-Inventar",
																		" Bonos de Imán en el inventario del Zorro Rojo"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_PACK_HEALTH1, new Text(" Pills in Red Fox's inventory", 
																		" пилюль в инвентарь лиса",
																		" пігулок в інвентар лиса",
																		" pilules dans l'outillage du renard",
																		" Pillen ins Fuchs-Inventar",
																		" Píldoras en el inventario del Zorro Rojo"));
		
		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_PACK_HEALTH2, new Text(" Medical bandages in Red Fox's inventory", 
																		" медицинских бинтов в инвентарь лиса",
																		" медичних бинтів в інвентар лиса",
																		" bandes pansement dans l'outillage du renard",
																		" Rollbinden ins Fuchs-Inventar",
																		" Vendas médicas en el inventario del Zorro Rojo "));

		hash.Add("ITEM_DESCRIPTION_"+Config.ITEM_PACK_HEALTH3, new Text(" First Aid Kit in Red Fox's inventory", 
																		" аптечек в инвентарь лиса",
																		" аптечок в інвентар лиса",
																		" trousses de pharmacie dans l'outillage du renard",
																		" Medizinkasten ins Fuchs-Inventar",
																		" Botiquines de primeros auxilios en el inventario del Zorro Rojo"));
		
		// Handlers run only after the whole table is built and curLang is set, so a GetText call
		// inside a handler returns the new language. If a handler throws, the remaining handlers
		// are not called and the exception leaves Init, but the table and curLang are already in
		// place. A handler that calls Init without forceInit returns at once.
		if (isChanged && LangChangeHandler!=null)
			LangChangeHandler();
	}
	
	
	/// <summary>
	/// Returns the text stored under KEY for curLang, building the table first if no Init has run.
	/// With curLang "fr", GetText("YES") reads the FR field of the "YES" entry. With curLang "xx"
	/// it reads the EN field. GetText("NOPE") logs "key not found NOPE" and returns "NOPE". A null
	/// KEY makes Dictionary.ContainsKey throw ArgumentNullException.
	/// </summary>
	public static string GetText(string KEY)
	{
		// The lazy build passes Config.getCurrentLang(), so the first lookup fixes the language.
		// If that call returns a code outside the six, lookups give English until a forced Init.
		// An explicit Init before the first GetText turns this line into a no-op.
		if (!inited) Init(Config.getCurrentLang());
		
		
		// The key test comes before any language test, so a missing key is reported in the same
		// way whatever curLang holds.
		if (hash.ContainsKey(KEY))
		{
			// The tests run in the order EN, RU, UA, FR, DE, SP, and the first equal code returns.
			// They compare against the current values of the public code fields, so reassigning
			// one of those fields changes which curLang value selects that language.
			if( curLang == EN)
			{
				return hash[KEY].EN;
			}
			if( curLang == RU)
			{
				return hash[KEY].RU;
			}
			if( curLang == UA) 
			{
				return hash[KEY].UA;
			}
			if( curLang == FR) 
			{
				return hash[KEY].FR;
			}
			if( curLang == DE) 
			{
				return hash[KEY].DE;
			}
			if( curLang == SP) 
			{
				return hash[KEY].SP;
			}
			// Reached when curLang is null or matches none of the six codes, for example "es" or
			// "EN". The English text is returned, and no error is raised.
			return hash[KEY].EN;
		}
		else
		{
			// Config.Log receives "key not found " followed by the key. The method still returns a
			// string, the key itself, so a missing entry shows up as the raw key text rather than
			// as an exception.
			Config.Log("key not found "+KEY);
			return KEY;
		}
	}
	
	/// <summary>
	/// Parameterless void delegate used as the type of LangChangeHandler. It is nested, so outside
	/// code names it Localization.NotyLangChange. Any static or instance method with no parameters
	/// and a void return can be subscribed.
	/// </summary>
	public delegate void NotyLangChange();
}
