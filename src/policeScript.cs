/*
 * Moves a police car around the world origin while steering its x toward the midpoint between road
 * edges found by side raycasts. A separate dummy object holds the target position and is destroyed
 * along with the car. Speed rises or falls with the shared game state.
 */
using UnityEngine;

[System.Serializable]
public class policeScript : MonoBehaviour
{
	public LayerMask mask;
	private GameObject dummy;
	private float speed = 12;
	private float maxSpeed = 12;
	private gameScript gameScript;
	
	public virtual void Start()
	{
		// Starts the audio at a random point in its clip.
		GetComponent<AudioSource>().time = Random.Range(0, GetComponent<AudioSource>().clip.length);
		dummy = new GameObject();
		dummy.name = "Police dummy";
		GameObject gameController = GameObject.FindWithTag("gameCtr");
		gameScript = gameController.GetComponent<gameScript>();
	}
	
	public virtual void Update()
	{
		if (this.gameScript.freezeTraffic == true) {
			// While traffic is frozen, the car does not move, and its speed only falls, by 100 per
			// second.
			if (speed > 0)
				speed -= 100 * Time.deltaTime;
		} else {
			// speed is in degrees per second around the x axis; at 12, one full lap takes 30
			// seconds.
			transform.RotateAround (Vector3.zero, Vector3.left, speed * Time.deltaTime);
			
			dummy.transform.position = transform.position;
			
			RaycastHit hit = new RaycastHit ();
			float left = 0;
			float right = 0;
			if (Physics.Raycast (transform.position, -transform.right, out hit, 50, mask)) {
				left = hit.point.x;
			}
			if (Physics.Raycast (transform.position, transform.right, out hit, 50, mask)) {
				right = hit.point.x;
			}
			float xpos = left + ((right - left) / 2);
			Vector3 position = dummy.transform.position;
			position.x = xpos;
			dummy.transform.position = position;
		
			// Eases toward the midpoint by 3 times the smoothed frame time each frame instead of
			// snapping to it.
			transform.position = Vector3.Lerp (transform.position, dummy.transform.position, 3 * Time.smoothDeltaTime);
		
			if (this.gameScript.gameState == "gameOver") {
				if (speed >= 0)
					speed -= 10 * Time.deltaTime;
			} else {
				if (speed < maxSpeed)
					speed += 10 * Time.deltaTime;
			}
		}
	}
	
	public virtual void OnDestroy()
	{
		Destroy(dummy);
	}
}
