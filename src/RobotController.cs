using UnityEngine;

/// <summary>
/// The robot helper called from the weapon roller: while it works it shoots the birds on screen and
/// picks up the bonuses lying on the ground; when its time is over it leaves and the roller charges
/// it again.
/// </summary>
public class RobotController : MonoBehaviour
{
	public delegate void RoboEvent(float value);

	/// <summary>
	/// Only one robot works at a time.
	/// </summary>
	public static RobotController instance;

	public RoboEvent eventRoboUse;			// доля оставшегося времени работы, от 1 до 0
	public RoboEvent eventRoboDestroy;		// сколько секунд робот будет заряжаться снова

	public float workTime = 15;
	public float reloadTime = 30;
	public float fireDelay = 1;
	public float power = 1;

	private float workedTime = 0;
	private float lastFireTime = 0;
	private bool isWorking = true;

	void Awake() {
		instance = this;
	}

	void Update() {
		if (!isWorking || GameFerma.isPaused) return;

		workedTime += Time.deltaTime;
		if (eventRoboUse != null) {
			eventRoboUse(Mathf.Max(0, 1 - workedTime / workTime));
		}
		if (workedTime >= workTime) {
			RobotHide();
			return;
		}

		lastFireTime += Time.deltaTime;
		if (lastFireTime < fireDelay) return;
		lastFireTime = 0;

		Fire();
	}

	/// <summary>
	/// One shot at the first living bird on screen, and one bonus taken from the nearest pile.
	/// Kills count as the robot's.
	/// </summary>
	void Fire() {
		Bird target = FindTarget();
		if (target != null) {
			if (target.lifes > power && !Bird.isFreezed) {
				target.tap(power, false, null);
			} else {
				target.bang(Gun.deathFLPrefab, false, null, true);
			}
		}

		BonusPile pile = PileContorller.instance.GetNearestPile(transform);
		if (pile != null) {
			pile.touchDownOutside(true, false);
		}
	}

	Bird FindTarget() {
		if (FlyingDuplicator.ducksInGame == null) return null;
		Transform camTr = Camera.main.transform;
		foreach (Bird bird in FlyingDuplicator.ducksInGame) {
			if (bird.lifes > 0 && Mathf.Abs(bird.transform.position.x - camTr.position.x) < GameFerma.cameraWight3d / 2) {
				return bird;
			}
		}
		return null;
	}

	/// <summary>
	/// Ends the work: the roller is told to charge the robot again and the robot is removed.
	/// </summary>
	public void RobotHide() {
		if (!isWorking) return;
		isWorking = false;

		if (eventRoboUse != null) eventRoboUse(0);
		if (eventRoboDestroy != null) eventRoboDestroy(reloadTime);

		Destroy(gameObject);
	}

	void OnDestroy() {
		if (instance == this) instance = null;
	}
}
