/*
 * Places a spawned item along the road according to its object name. Side raycasts against a layer
 * mask find the road edges, and the item's x is set from them. Items that land on a road-tagged
 * surface, overlap another obstacle or lack an edge are destroyed. Survivors are dropped onto the
 * floor, tilted to its normal, parented to the level held by the gameScript found through the
 * gameCtr tag, and given per-type offsets and components. Update then removes the item once the
 * camera has come within 8 units and later moved more than 10 away.
 */
using UnityEngine;

[System.Serializable]
public class placerScript : MonoBehaviour 
{
	public LayerMask roadSideMask;
	public LayerMask pavementSideMask;
	public LayerMask floorMask;
	[HideInInspector]
	public bool isMenu;
	[HideInInspector]
	public int coinCounter;
	[HideInInspector]
	public float coinPos;
	[HideInInspector]
	public int pickupType;
	private GameObject gameCam;
	private bool activate = false;
	private GameObject gameController;
	private gameScript gameScript;
	
	public virtual void Start() 
	{
		gameCam = GameObject.Find("Main Camera");
	    gameController = GameObject.FindWithTag("gameCtr");
		gameScript = gameController.GetComponent<gameScript>();
		
		RaycastHit hit = new RaycastHit ();
		float left = 0;
		float right = 0;
		float newpos = 0;
		// This runs before the early return, so a jump coin also ends up on the obstacles layer.
		gameObject.layer = LayerMask.NameToLayer("obstacles");
		// A jump coin keeps the position it was spawned at and skips every check below.
		if (gameObject.name == "jump coin")
			return;
		if (gameObject.name == "carLeft" || gameObject.name == "carRight" || gameObject.name == "lowLeft" || gameObject.name == "lowRight") {
			// Cars and low riders measure toX from the pavement edge; lowLeft and lowRight sit a
			// further 0.5 in and play their animation at double speed.
			LayerMask sMask = pavementSideMask;
			int rand = Random.Range(0, 5);
			float toX = 1.0f;
			if (rand > 4) {
				sMask = roadSideMask;
				toX = 1.9f;
			}
			// If a ray hits nothing within 50 units, that edge stays 0, and the object is
			// destroyed at the left == 0 || right == 0 check.
			if (Physics.Raycast (transform.position, -transform.right, out hit, 50, sMask)) {
				left = hit.point.x;
			}
			if (Physics.Raycast (transform.position, transform.right, out hit, 50, sMask)) {
				right = hit.point.x;
			}
			if (gameObject.name == "carLeft") {
				float xpos = left + toX;
				Vector3 position = transform.position;
				position.x = xpos;
				transform.position = position;
			}
			if (gameObject.name == "carRight") {
				float xpos = right - toX;
				Vector3 position = transform.position;
				position.x = xpos;
				transform.position = position;
			}
			if (gameObject.name == "lowLeft") {
				transform.gameObject.GetComponent<Animation>()["Default LW Animation"].speed = 2;
				float xpos = left + (toX + 0.5f);
				Vector3 position = transform.position;
				position.x = xpos;
				transform.position = position;
			}
			if (gameObject.name == "lowRight") {
				transform.gameObject.GetComponent<Animation>()["Default LW Animation"].speed = 2;
				float xpos = right - (toX + 0.5f);
				Vector3 position = transform.position;
				position.x = xpos;
				transform.position = position;
			}
		}
		if (gameObject.name == "battery") {
			LayerMask sMask = roadSideMask;
			if (Physics.Raycast (transform.position, -transform.right, out hit, 50, sMask)) {
				left = hit.point.x;
			}
			if (Physics.Raycast (transform.position, transform.right, out hit, 50, sMask)) {
				right = hit.point.x;
			}
			int rand = Random.Range(0,2);
			// A battery lands 4.5 to 6 units in from a randomly chosen edge; with edges at -9 and
			// 9, a left pick gives an x from -4.5 to -3.
			if (rand == 0)
				newpos = left + Random.Range(4.5f, 6);
			else 
				newpos = right - Random.Range(4.5f, 6);
			Vector3 position = transform.position;
			position.x = newpos;
			transform.position = position;
			if (checkSmalls (transform.position)) {
				Destroy (gameObject);
				return;
			}
		}
		if (gameObject.name == "water" || gameObject.name == "oil") {
			LayerMask sMask = roadSideMask;
			if (Physics.Raycast (transform.position, -transform.right, out hit, 50, sMask)) {
				left = hit.point.x;
			}
			// Spills cast only to the left, and setting right to 1 stops the final edge check from
			// rejecting them for the missing right edge.
			right = 1;
			newpos = left + Random.Range(3.5f, 6);
			Vector3 position = transform.position;
			position.x = newpos;
			transform.position = position;
		}
		if (gameObject.name == "obstacle") {
			LayerMask sMask = roadSideMask;
			if (Physics.Raycast (transform.position, -transform.right, out hit, 50, sMask)) {
				left = hit.point.x;
			}
			if (Physics.Raycast (transform.position, transform.right, out hit, 50, sMask)) {
				right = hit.point.x;
			}
			int rand = Random.Range(0,2);
			if (rand == 0)
				newpos = left + Random.Range(0.2f, 3.5f);
			else 
				newpos = right - Random.Range(0.2f, 3.5f);
			Vector3 position = transform.position;
			position.x = newpos;
			transform.position = position;
		}
		if (gameObject.name == "pickup") {
			LayerMask sMask = roadSideMask;
			gameObject.name = "pickup" + pickupType;
			if (Physics.Raycast (transform.position, -transform.right, out hit, 50, sMask)) {
				left = hit.point.x;
			}
			if (Physics.Raycast (transform.position, transform.right, out hit, 50, sMask)) {
				right = hit.point.x;
			}
			
			// Pickups snap to one of three lanes between edges that are each pulled in by 0.5.
			float xpos = getChannel(left + 0.5f, right - 0.5f);
			Vector3 position = transform.position;
			position.x = xpos;
			transform.position = position;
			if (checkSmalls (transform.position)) {
				Destroy (gameObject);
				return;
			}
		}
		if (gameObject.name == "jump") {
			LayerMask sMask = roadSideMask;
			// A jump with any collider within 2 units ahead is dropped before it is positioned.
			if (Physics.Raycast(transform.position, transform.forward, out hit, 2)) {
				Destroy(gameObject); 
				return;
			}
			if (Physics.Raycast (transform.position, -transform.right, out hit, 50, sMask)) {
				left = hit.point.x;
			}
			if (Physics.Raycast (transform.position, transform.right, out hit, 50, sMask)) {
				right = hit.point.x;
			}
			
			int rand = Random.Range(0,2);
			if (rand == 0)
				newpos = left + Random.Range(2.5f, 5.5f);
			else 
				newpos = right - Random.Range(2.5f, 5.5f);
			Vector3 position = transform.position;
			position.x = newpos;
			transform.position = position;
			// Coins are requested after the jump's x is set and before the checkSmalls test, so
			// they are requested even for a jump that the test then destroys.
			this.gameScript.spawnCoins(this.gameObject);
			if (checkSmalls (transform.position)) {
				Destroy (gameObject);
				return;
			}
		}
		if (gameObject.name == "police") {
			LayerMask sMask = roadSideMask;
			if (Physics.Raycast (transform.position, -transform.right, out hit, 50, sMask)) {
				left = hit.point.x;
			}
			if (Physics.Raycast (transform.position, transform.right, out hit, 50, sMask)) {
				right = hit.point.x;
			}
			// Police start at the midpoint between the edges; edges at -6 and 10 give -6 + 16/2 =
			// 2.
			float xpos = left + ((right - left) / 2);
			Vector3 position = transform.position;
			position.x = xpos;
			transform.position = position;
		}
		if (gameObject.name == "coin") {
			LayerMask sMask = roadSideMask;
			if (Physics.Raycast (transform.position, -transform.right, out hit, 50, sMask)) {
				left = hit.point.x;
			}
			if (Physics.Raycast (transform.position, transform.right, out hit, 50, sMask)) {
				right = hit.point.x;
			}
			
			// The first coin of a run stores two lane positions in gameScript.coinPos, which the
			// following coins share; getChannel is called separately for each, so both can fall on
			// the same lane.
			if (this.coinCounter == 0) {
				this.gameScript.coinPos[0] = getChannel(left + 0.5f, right - 0.5f);
				this.gameScript.coinPos[1] = getChannel(left + 0.5f, right - 0.5f);
			}
			// Even counters use the first lane. Odd counters use the second lane only when it
			// differs from the first; otherwise they keep the x they were spawned at.
			if (this.coinCounter % 2 == 0) {
				float xpos = this.gameScript.coinPos[0];
				Vector3 position = transform.position;
				position.x = xpos;
				transform.position = position;
			} else if (this.gameScript.coinPos[0] != this.gameScript.coinPos[1]) {
				float xpos = this.gameScript.coinPos[1];
				Vector3 position = transform.position;
				position.x = xpos;
				transform.position = position;
			}
			if (checkSmalls (transform.position)) {
				Destroy (gameObject);
				return;
			}
		}
		// Any name not handled above reaches this point with both edges at 0 and is destroyed.
		if (left == 0 || right == 0) {
			Destroy(gameObject);
		}
		else {
			if (gameObject.name != "police") {
				// The overlap sphere's radius is the half-diagonal of the collider's bounding box;
				// extents of (1, 0.5, 2) give about 2.29.
				float bounds = GetComponent<Collider>().bounds.extents.magnitude;
		    	Collider[] hitColliders = Physics.OverlapSphere(transform.position, bounds);
		    	for (int i = 0; i < hitColliders.Length; i++) {
					// The test compares tags, not layers, and skips colliders whose name matches
					// this one, so items of the same type don't remove each other.
					if (hitColliders[i].gameObject.tag == "obstacles" && hitColliders[i].name != gameObject.name) {
						Destroy(transform.gameObject);
						return;
					}
		    	}
			}
			
			// Looks for floor up to 10 units below; if none is found, the item is neither aligned
			// nor reparented.
			if (Physics.Raycast (transform.position, -Vector3.up, out hit, 10, floorMask)) {
				float ypos = hit.point.y;
				Vector3 position = transform.position;
				position.y = ypos;
				transform.position = position;
				if (gameObject.name != "battery")
					transform.rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
				transform.parent = this.gameScript.level.transform;
			}
			if (gameObject.name == "carLeft" || gameObject.name == "carRight") {
				if (gameObject.name == "carLeft")
					transform.Rotate(0, 180, 0);
				// These rotations come after the floor alignment, so they are relative to the
				// surface; the 270 degree turn on x matches the one menuSpawner gives its cars.
				transform.Rotate(270,0,0);
			}
			if (gameObject.name == "obstacle") {
				transform.Rotate(0, Random.Range(0, 180), 0);
			}
			if (gameObject.name == "police") {
				transform.Rotate(0, 180, 0);
				// policeScript is added here, after placement, and given the road side mask for
				// its own edge raycasts.
				policeScript pScript = (policeScript)gameObject.AddComponent(typeof(policeScript));
				pScript.mask = roadSideMask;
			}
			if (gameObject.name == "coin") {
				transform.Translate(0, 0.3f, 0);
				transform.GetChild(0).gameObject.SetActive(true);
				gameObject.AddComponent(typeof(coinScript));
			}
			if (gameObject.name == "lowLeft") {
				transform.Translate(0, 0.35f, 0);
				transform.Rotate(0, 180, 0);
			}
			if (gameObject.name == "lowRight") {
				transform.Translate(0, 0.35f, 0);
			}
			if (gameObject.name == "battery") {
				transform.Translate(0, 0.23f, 0);
				transform.GetChild(0).gameObject.SetActive(true);
				gameObject.AddComponent(typeof(batteryScript));
			}
			if (gameObject.name == "water" || gameObject.name == "oil") {
				// Spills are flattened to 0.001 on y and lifted 0.05 along their local up axis.
				Vector3 scale = transform.localScale;
				scale.y = 0.001f;
				transform.localScale = scale;
				transform.Translate(0, 0.05f, 0);
			}
		}
	}
		
	/// <summary>
	/// Casts straight down for 10 units from a point 5 units above pos. It returns true when the
	/// first thing hit is tagged road, and each caller then destroys the object.
	/// </summary>
	public virtual bool checkSmalls(Vector3 pos)
	{
		RaycastHit hit = new RaycastHit ();
		if (Physics.Raycast (pos + new Vector3(0, 5, 0) , -Vector3.up, out hit, 10)) {
			if (hit.collider.gameObject.tag == "road")
				return true;
		}
        return false;
    }
	
	/// <summary>
	/// Splits the span from l to r into four equal parts and returns one of the three inner
	/// dividers at random; l = -4.5 and r = 4.5 give parts of 2.25 and a result of -2.25, 0 or
	/// 2.25.
	/// </summary>
	public virtual float getChannel(float l, float r)
	{
        float s = l * -1;
        float t = s + r;
        float iSize = t / 4;

        int laneTrack = Random.Range(1, 4);
        float buildPos = l + (iSize * laneTrack);
        return buildPos;
    }
	
	public virtual void Update()
	{
		float dist = Vector3.Distance(gameCam.transform.position, transform.position);
		if (dist < 8)
			activate = true;
		// Because of the activate flag, an item that spawns more than 10 units from the camera
		// survives until the camera has first come within 8.
		if (activate && dist > 10)
			Destroy(gameObject);
	}
}
