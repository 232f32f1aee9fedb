/*
 * Spawns level content at this object's position on timers, with each instance running one of two
 * schedules chosen by smallSpawner. The small schedule emits coins, batteries, puddles, obstacles,
 * pickups and jumps, and each frame looks sideways for open space in which to drop a stop sign.
 * The large schedule emits low riders, police, dogs and cars. Car timing is tied to the floored
 * score read from the gameScript found in Start, with spacers that shrink every 8 seconds. Several
 * spawns reschedule themselves with Invoke rather than InvokeRepeating so their delay can change
 * between calls.
 */
using System;
using HoverboardHank;

[Serializable]
public class spawnerScript : UnityEngine.MonoBehaviour
{

	/// <summary>
	/// Chooses which of the two schedules startSpawning starts, and also gates the stop-sign scan
	/// in spawnStopSign.
	/// </summary>
	public bool smallSpawner;
	/// <summary>
	/// Delay before the next obstacle; spawnObstacle lowers it by 0.005 per spawn down to 0.3, so
	/// reaching that floor takes 120 spawns.
	/// </summary>
	private float obsTime = 0.9f;
	public UnityEngine.GameObject level;
	public UnityEngine.LayerMask floorMask;

	public UnityEngine.GameObject[] obstacles;
	public UnityEngine.GameObject[] road;
	public UnityEngine.GameObject[] pickups;
	public UnityEngine.GameObject[] cars;
	public UnityEngine.GameObject police;
	public UnityEngine.GameObject coin;
	public UnityEngine.GameObject battery;
	public UnityEngine.GameObject dog;
	public UnityEngine.GameObject lowRider;
	public UnityEngine.GameObject jumps;
	public UnityEngine.GameObject stopSign;

	/// <summary>
	/// Score step between left cars, lowered by 2 every 8 seconds while above 4: 14, 12, 10, 8, 6,
	/// 4. It also sets the puddle delay and the checkCars interval.
	/// </summary>
	private int carLeftSpacer = 14;
	/// <summary>
	/// Lowered the same way, 13, 11, 9, 7, 5, and finally 3, since 5 still passes the above-4 test.
	/// </summary>
	private int carRightSpacer = 13;

	/// <summary>
	/// Last floored score at which a car was spawned on each side; starting at 0 keeps a score of 0
	/// from spawning a car, even though 0 divides by any spacer.
	/// </summary>
	private int carSpawedLeft;
	private int carSpawedRight;
	/// <summary>
	/// Most recent x positions where the side raycasts hit, kept so a stop sign can still be placed
	/// between the last known edges once both rays miss.
	/// </summary>
	private float lastRight;
	private float lastLeft;

	/// <summary>
	/// Set once a stop sign is placed; blocks further scans until enableStopSign runs.
	/// </summary>
	private bool stopShowing;

	private int coinCounter;

	private gameScript gameScript;

	public virtual void Start()
	{
		// The one second delay means the gameScript lookup below has already run, which
		// startSpawning needs for gameScript.puddle.
		Invoke("startSpawning", 1);

		UnityEngine.GameObject gameCtr = UnityEngine.GameObject.FindWithTag("gameCtr");
		// Expects an object tagged gameCtr that carries a gameScript; the cached reference is read
		// for score and puddle.
		gameScript = gameCtr.GetComponent<gameScript>();
	}

	public virtual void startSpawning()
	{
		if (smallSpawner == true)
		{
			InvokeRepeating("spawnCoin", 4, 0.2f);
			// Integer division: 14 / 2 gives a 7 second delay. Within this class the spacer only
			// shrinks on the large spawner, so on this one the delay stays 7 on every repeat.
			if (gameScript.puddle)
				Invoke("spawnRoad", (carLeftSpacer / 2));
			InvokeRepeating("spawnBattery", 10, 4);
			// Started with Invoke because spawnObstacle reschedules itself with a shrinking delay.
			Invoke("spawnObstacle", 10);
			InvokeRepeating("spawnPickup", 25, 15);
			InvokeRepeating("spawnJumps", 20, 5);
		}
		else
		{
			InvokeRepeating("spawnLowLeft", 20, 15);
			InvokeRepeating("spawnLowRight", 15, 20);
			InvokeRepeating("leftCarSpacing", carLeftSpacer, 8);
			InvokeRepeating("rightCarSpacing", carRightSpacer, 8);
			Invoke("spawnPolice", 20);
			InvokeRepeating("spawnDog", 14, 10);
			// Starts a self-rescheduling loop; see checkCars.
			Invoke("checkCars", 1);
		}
	}

	public virtual void Update()
	{
		spawnStopSign();
	}

	public virtual void checkCars()
	{
		// At most one car per check: the right side is tested only when the left did not spawn. A
		// score divisible by both spacers gives the right car on the next check, if the floored
		// score has not changed.
		if (!placeCarsOnLeft())
			placeCarsOnRight();

		// Integer division again: 14 or 12 gives 3 * 0.3 = 0.9 seconds, 10 or 8 gives 0.6, and 6
		// or 4 gives 0.3.
		float pickTime = (carLeftSpacer / 4) * 0.3f;
		Invoke("checkCars", pickTime);
	}

	public virtual bool placeCarsOnLeft()
	{
		//why do I need to round it? comes out as 15.0000001 or so?
		int roundScore = UnityEngine.Mathf.FloorToInt(gameScript.score);
		// With spacer 14, a score of 28.4 floors to 28, which divides evenly and differs from the
		// last spawn, so one car spawns and 28 is recorded. Later checks fail the first test while
		// the score still floors to 28.
		if (roundScore != carSpawedLeft && (roundScore % carLeftSpacer == 0))
		{
			carSpawedLeft = roundScore;
			spawnCarLeft();
			return true;
		}
		return false;
	}

	public virtual void placeCarsOnRight()
	{
		int roundScore = UnityEngine.Mathf.FloorToInt(gameScript.score);
		if (roundScore != carSpawedRight && (roundScore % carRightSpacer == 0))
		{
			carSpawedRight = roundScore;
			spawnCarRight();
		}
	}

	public virtual void leftCarSpacing()
	{
		if (carLeftSpacer > 4)
			carLeftSpacer -= 2;
	}

	public virtual void rightCarSpacing()
	{
		if (carRightSpacer > 4)
			carRightSpacer -= 2;
	}

	public virtual void enableStopSign()
	{
		stopShowing = false;
	}

	public virtual void spawnStopSign()
	{
		if (smallSpawner == true)
		{
			var hit = new UnityEngine.RaycastHit();
			// Both positions start at 0, and 0 also stands for a miss in the tests below.
			float leftPos = 0f, rightPos = 0f;
			if (!(stopShowing))
			{
				//distance to left side
				if (UnityEngine.Physics.Raycast(transform.position, -(transform.right), out hit, 50))
				{
					leftPos = hit.point.x;
				}
				//distance to right side
				if (UnityEngine.Physics.Raycast(transform.position, (transform.right), out hit, 50))
				{
					rightPos = hit.point.x;
				}


				//if it hit, than set last distance
				if (leftPos != 0)
					lastLeft = leftPos;
				if (rightPos != 0)
					lastRight = rightPos;


				// Both rays missing within 50 units is read as open space on both sides, the cue
				// to place a sign.
				if (leftPos == 0 && rightPos == 0)
				{
					UnityEngine.GameObject sign = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(stopSign, transform.position, transform.rotation);
					sign.name = "stop sign";
					stopShowing = true;
					// Integer Random.Range excludes its upper bound, so scanning resumes after 20
					// to 24 seconds.
					Invoke("enableStopSign", 15 + UnityEngine.Random.Range(5, 10));

					// Falls between the last recorded hit positions; if none was ever recorded,
					// both are 0 and the sign sits at x = 0.
					float posX = UnityEngine.Random.Range(lastLeft, lastRight);

					UnityEngine.Vector3 signPos = sign.transform.position;
					signPos.x = posX;
					sign.transform.position = signPos;

					//find floor to rest on it
					if (UnityEngine.Physics.Raycast(sign.transform.position, -UnityEngine.Vector3.up, out hit, 10, floorMask))
					{
						// Reached only when floorMask geometry lies within 10 units below;
						// otherwise the sign keeps the spawner's height and stays unparented.
						float posY = hit.point.y;
						signPos = sign.transform.position;
						signPos.y = posY;
						sign.transform.position = signPos;

						sign.transform.rotation = UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, hit.normal);

						sign.transform.parent = level.transform;
					}
				}
			}
		}
	}

	public virtual void spawnObstacle()
	{
		// Integer Random.Range excludes the maximum, so every index is valid as long as the array
		// has at least one entry.
		UnityEngine.GameObject toSpawn = obstacles[UnityEngine.Random.Range(0, obstacles.Length)];
		UnityEngine.GameObject inst = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(toSpawn, transform.position, transform.rotation);
		inst.name = "obstacle";
		// Scheduled before the decrement, so the first repeat waits the full 0.9 seconds.
		Invoke("spawnObstacle", obsTime);
		//increase spawn speed
		obsTime -= 0.005f;
		if (obsTime < 0.3f)
			obsTime = 0.3f;
	}

	public virtual void spawnRoad()
	{
		int roadIndex = UnityEngine.Random.Range(0, road.Length);
		UnityEngine.GameObject toSpawn = road[roadIndex];
		UnityEngine.GameObject inst = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(toSpawn, transform.position, transform.rotation);
		// Only the first two road prefabs get these names; any others keep their default clone
		// name.
		if (roadIndex == 0)
			inst.name = "water";
		if (roadIndex == 1)
			inst.name = "oil";
		Invoke("spawnRoad", (carLeftSpacer / 2));
	}

	public virtual void spawnCarLeft()
	{
		UnityEngine.GameObject toSpawn = cars[UnityEngine.Random.Range(0, cars.Length)];
		UnityEngine.GameObject inst = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(toSpawn, transform.position, transform.rotation);
		// Left and right cars draw from the same prefab pool, and the name is the only difference.
		inst.name = "carLeft";

	}

	public virtual void spawnCarRight()
	{
		UnityEngine.GameObject toSpawn = cars[UnityEngine.Random.Range(0, cars.Length)];
		UnityEngine.GameObject inst = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(toSpawn, transform.position, transform.rotation);
		inst.name = "carRight";

	}

	public virtual void spawnLowLeft()
	{
		UnityEngine.GameObject inst = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(lowRider, transform.position, transform.rotation);
		inst.name = "lowLeft";
	}

	public virtual void spawnLowRight()
	{
		UnityEngine.GameObject inst = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(lowRider, transform.position, transform.rotation);
		inst.name = "lowRight";
	}

	public virtual void spawnJumps()
	{
		UnityEngine.GameObject inst = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(jumps, transform.position, transform.rotation);
		inst.name = "jump";
	}

	public virtual void spawnPolice()
	{
		UnityEngine.GameObject inst = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(police, transform.position, transform.rotation);
		inst.name = "police";
		// Integer ranges exclude the top: 3 to 7 seconds above score 80, and 6 to 11 seconds
		// otherwise.
		if (gameScript.score > 80)
			Invoke("spawnPolice", UnityEngine.Random.Range(3, 8));
		else
			Invoke("spawnPolice", UnityEngine.Random.Range(6, 12));
	}

	public virtual void spawnDog()
	{
		// No new dog is made while any active object named dog exists.
		if ((UnityEngine.GameObject.Find("dog") != null))
		{
			return;
		}
		UnityEngine.GameObject inst = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(dog, transform.position, transform.rotation);
		inst.name = "dog";
	}

	public virtual void spawnCoin()
	{
		//form coin pusle in circle
		if (coinCounter < 14)
		{
			UnityEngine.GameObject inst = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(coin, transform.position, transform.rotation);
			inst.name = "coin";
			var place = inst.GetComponent<placerScript>();
			place.coinCounter = coinCounter;
		}
		// The counter advances on each 0.2 second tick. Values 0 to 13 each place a coin and pass
		// its index to placerScript, and 14 to 30 are gaps. That gives 14 coins and then 17 empty
		// ticks, 6.2 seconds per cycle.
		coinCounter++;

		if (coinCounter > 30)
			coinCounter = 0;
	}

	public virtual void spawnBattery()
	{
		UnityEngine.GameObject inst = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(battery, transform.position, transform.rotation);
		inst.name = "battery";
	}

	public virtual void spawnPickup()
	{
		// Always 0, so only the first pickups entry is ever spawned.
		int pickupType = 0;
		UnityEngine.GameObject inst = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(pickups[pickupType], transform.position, transform.rotation);
		inst.name = "pickup";
		var place = inst.GetComponent<placerScript>();
		place.pickupType = pickupType;
	}
}
