/*
 * Declares an empty class whose constructor takes no arguments and sets no state.
 */
using UnityEngine;

public class Prference {
	
	public Prference() {
	}
	
}
