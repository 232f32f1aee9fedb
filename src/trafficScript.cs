/*
 * Spawns cars on a road. Start snaps the spawner down onto a "road" collider within 2 units,
 * lowers it 0.25, and begins calling spawnCar every 2.5 s after 1 s. Each spawned car copies a
 * random prefab, loses its placerScript and gets a driveScript told its side and spawner.
 */
using UnityEngine;

[System.Serializable]
public class trafficScript : MonoBehaviour {
	public bool left;
	public GameObject[] cars;
	/// <summary>
	/// Rises on every spawnCar call, including skipped ones, because the repeating invoke keeps
	/// running after maxCars is reached.
	/// </summary>
	public int carCtr;
	public int maxCars;
	public gameScript gameScript;
	public trafficScript () {
		maxCars = 5;
	}
	public virtual void Start () {
		var gameController = GameObject.FindWithTag("gameCtr");
		if (gameController != null) {
			gameScript = gameController.GetComponent<gameScript>();
		}
		InvokeRepeating("spawnCar", 1, 2.5f);
		RaycastHit hitInfo;
		hitInfo = new RaycastHit();
		if (Physics.Raycast(transform.position, -transform.up, out hitInfo, 2) && hitInfo.collider.gameObject.tag=="road") {
			var position = transform.position;
			position.y = hitInfo.point.y;
			transform.position = position;
		}
		// Translate works in local space and runs whether or not the snap happened.
		transform.Translate(0, -0.25f, 0);
	}
	public virtual void spawnCar () {
		++carCtr;
		if (carCtr > maxCars) {
			return;
		}
		// The int Random.Range excludes its upper bound, so every entry in cars can be picked.
		var car = cars[Random.Range(0, cars.Length)];
		var newCar = (GameObject)Instantiate(car, transform.position, transform.rotation);
		// Lowriders are lifted 0.2 and their animation runs at double speed. Naming resets the
		// "(Clone)" suffix that Instantiate adds.
		if (car.name=="lowrider") {
			newCar.transform.Translate(0, 0.2f, 0);
			newCar.GetComponent<Animation>()["Default LW Animation"].speed = 2;
			newCar.name = "lowrider";
		}
		else {
			newCar.name = "traffic";
		}
		newCar.tag = "traffic";
		Destroy(newCar.GetComponent(typeof(placerScript)));
		var drive = (driveScript)newCar.AddComponent(typeof(driveScript));
		drive.isLeft = left;
		drive.spawner = transform.gameObject;
	}
}
