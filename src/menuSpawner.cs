using UnityEngine;

[System.Serializable]
public class menuSpawner : MonoBehaviour
{
	public LayerMask roadSideMask;
	public LayerMask roadMask;
	public GameObject[] cars;
	public GameObject level;
	
	public virtual void Start() 
	{
		RaycastHit hit = new RaycastHit ();
		float left = 0;
		float right = 0;
		// One parked car every 8 degrees gives 45 cars around the ring; the angle must divide 360
		// or the last gap is uneven.
		int angle = 8;
		for (int i = 0; i < 360/angle; i++) {
			// Reset to the centre, and the edges to none, before each step so Rotate and Translate
			// place the car on the ring of radius 98.2 rather than drifting outward.
			transform.position = Vector3.zero;
			left = right = 0;
			transform.Rotate(angle,0,0);
			transform.Translate (0, 98.2f, 0);
			// The upper bound is exclusive for ints, so every entry in cars can be chosen.
			GameObject car = cars[Random.Range (0, cars.Length)];
			GameObject spawn = (GameObject)Instantiate (car, transform.position, transform.rotation);
			Destroy (spawn.GetComponent("placerScript"));
			float toX = 1.0f;
			LayerMask sMask = roadSideMask;
			toX = 4.5f;
			if (Physics.Raycast (transform.position, -Vector3.right, out hit, 50, sMask)) {
				left = hit.point.x;
			}
			if (Physics.Raycast (transform.position, Vector3.right, out hit, 50, sMask)) {
				right = hit.point.x;
			}
			if (Random.Range (0, 2) == 0) {
				float xpos = left + toX;
				Vector3 position = spawn.transform.position;
				position.x = xpos;
				spawn.transform.position = position;
			} else {
				float xpos = right - toX;
				Vector3 position = spawn.transform.position;
				position.x = xpos;
				spawn.transform.position = position;
			}
			// A zero from both rays means neither side was hit, so the car is removed and spawning
			// stops for the rest of the ring.
			if (left == 0 && right == 0) {
				Destroy (spawn);
				break;
			}
			spawn.transform.parent = level.transform;
			spawn.transform.Rotate(270,0,0);
			if (gameObject.name == "carLeft")
				transform.Rotate(0, 180, 0);
		}
	}
}
