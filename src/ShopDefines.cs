/*
 * Shared numeric constants for the shop, in three groups: object states, message box kinds and
 * shop button kinds. Each group numbers from 1, so the same value appears in several groups and
 * only means something together with its group.
 */
using UnityEngine;

public class ShopDefines
{					
	public static byte OBJECT_CONDITION_OPEN	            = 1;
	public static byte OBJECT_CONDITION_CLOSE               = 2;
	public static byte OBJECT_CONDITION_BUYED               = 3;
	/// <summary>
	/// Negative, so it cannot be mistaken for any of the positive condition values above.
	/// </summary>
	public static int  OBJECT_INFINITY			            = -2;

	//MESSAGE BOX
	public static byte MESSAG_BOX_BUY = 1;
	public static byte MESSAG_BOX_SEL = 2;
	public static byte MESSAG_BOX_INFO = 3;
	public static byte MESSAG_BOX_GET = 4;
	public static byte MESSAG_BOX_PUT = 5;
	public static byte MESSAG_BOX_CLOSE = 6;
	public static byte MESSAG_BOX_FULLUPDATE = 7;
	public static byte MESSAG_BOX_UPDATE = 8;
	public static byte MESSAG_BOX_OPEN = 9;

	//SHOP BUTTONS ENUM
	public static byte BUTTON_BONUS = 1;
	public static byte BUTTON_WEAPON = 2;
	public static byte BUTTON_ROBOT = 3;	
	public static byte BUTTON_UPDATE = 4;
    public static byte BUTTON_MONEY = 5;

}
