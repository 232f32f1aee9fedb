using UnityEngine;

[System.Serializable]
public class trafficScript : MonoBehaviour {
	public bool left;
	public GameObject[] cars;
	public int carCtr;
	public int maxCars;
	public gameScript gameScript;
	public trafficScript () {
		maxCars = 5;
	}
	public virtual void Start () {
		var val = GameObject.FindWithTag("gameCtr");
		var gameObject = val;
		if (gameObject != null) {
			gameScript = gameObject.GetComponent<gameScript>();
		}
		// First car after 1 s, then every 2.5 s; spawnCar stops producing once maxCars is passed.
		InvokeRepeating("spawnCar", 1, 2.5f);
		RaycastHit hitInfo;
		hitInfo = new RaycastHit();
		// Snaps to a road surface within 2 units below, then drops 0.25 so cars spawn slightly
		// lower.
		if (Physics.Raycast(transform.position, -transform.up, out hitInfo, 2) && hitInfo.collider.gameObject.tag=="road") {
			var valloc1 = transform.position;
			float objectLiteral1;
			valloc1.y = objectLiteral1 = valloc1.y = hitInfo.point.y;
			var val2 = valloc1;
			transform.position = val2;
		}
		transform.Translate(0, -0.25f, 0);
	}
	public virtual void spawnCar () {
		++carCtr;
		if (carCtr > maxCars) {
			return;
		}
		// The int Random.Range excludes its upper bound, so every entry in cars can be picked.
		var gameObject2 = cars[Random.Range(0, cars.Length)];
		var val = (GameObject)Instantiate(gameObject2, transform.position, transform.rotation);
		var newCar = val;
		if (gameObject2.name=="lowrider") {
			newCar.transform.Translate(0, 0.2f, 0);
			newCar.GetComponent<Animation>()["Default LW Animation"].speed = 2;
			newCar.name = "lowrider";
		}
		else {
			newCar.name = "traffic";
		}
		newCar.tag = "traffic";
		// Removes placerScript and adds driveScript, so spawned cars drive with this spawner's
		// lane side.
		Destroy(newCar.GetComponent(typeof(placerScript)));
		var val2 = (driveScript)newCar.AddComponent(typeof(driveScript));
		val2.isLeft = left;
		val2.spawner = transform.gameObject;
	}
}
