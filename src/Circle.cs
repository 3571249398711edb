using UnityEngine;

/// <summary>
/// The ammunition circle of a weapon roller icon: how many of its patrons are left, refilled over a
/// reload time.
/// </summary>
public class Circle : MonoBehaviour {

	public int count;		// патронов в полном круге, меньше 0 - без ограничения
	public int patrons;		// патронов сейчас

	private bool isReloading = false;
	private int reloadFrom;
	private int reloadTo;
	private float reloadTime;
	private float reloadElapsed;

	public int GetMaxPatronCount() {
		return count;
	}

	public void SetMaxPatrons(int max) {
		count = max;
		SetFullCircle();
	}

	/// <summary>
	/// Kept within 0..count; an unlimited circle always stays full. A set value ends a running reload.
	/// </summary>
	public void SetPatrons(int value) {
		isReloading = false;
		patrons = (count < 0) ? count : Mathf.Max(0, Mathf.Min(value, count));
	}

	public void IncreasePatronsBy(int delta) {
		SetPatrons(patrons + delta);
	}

	public void SetFullCircle() {
		SetPatrons(count);
	}

	/// <summary>
	/// Refills from the patrons shown now up to the given number, one by one over delay seconds.
	/// </summary>
	public void StartReloading(int patrons, float delay) {
		if (delay <= 0) {
			SetPatrons(patrons);
			return;
		}
		reloadFrom = this.patrons;
		reloadTo = patrons;
		reloadTime = delay;
		reloadElapsed = 0;
		isReloading = true;
	}

	void Update () {
		if (!isReloading) return;

		reloadElapsed += Time.deltaTime;
		if (reloadElapsed >= reloadTime) {
			SetPatrons(reloadTo);
			return;
		}
		patrons = reloadFrom + Mathf.FloorToInt((reloadTo - reloadFrom) * reloadElapsed / reloadTime);
	}
}
