using UnityEngine;

//Что бы не сыпались все клки с выстрела... сортирую что бы работал только один
//связано с int hit(AMMUNITION power) 
public class _HITED_DUCKS {
	
	public Bird bird;
	public float distance;
	public float zorder;
	
	/// <summary>
	/// Null entries sort first; equal distances return 0.
	/// </summary>
	public static int CompareByDistance(_HITED_DUCKS x, _HITED_DUCKS y) {
		
		if(x == null) {
			
			if(y == null) {
				return 0;
			} else {
				return -1;
			}
		}

		if(y == null) {
            return 1;
        }

		return x.distance.CompareTo(y.distance);
	}
}
