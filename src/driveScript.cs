/*
 * Moves one traffic car forward from its spawner and removes it after 40 units. Each frame it
 * casts a ray ahead. The player triggers a single horn. Any other obstacle makes it brake with a
 * single skid. A clear road lets it speed back up to maxSpeed.
 */
using UnityEngine;

[System.Serializable]
public class driveScript : MonoBehaviour {
	public bool isLeft;
	[HideInInspector]
	public GameObject spawner;

	[HideInInspector]
	public bool canSeePlayer;
	/// <summary>
	/// Current speed in units per second, capped by maxSpeed when accelerating.
	/// </summary>
	private float spd = 12.0f;
	private float maxSpeed= 12.0f;

	private GameObject dummy;
	private float dist;
	
	private AudioClip[] horns;
	private bool horn = false;
	private AudioClip skid;
	private bool skidSound = false;

	private trafficScript trafficScript;


	// Use this for initialization
	void Start () {

		trafficScript = spawner.GetComponent<trafficScript>();
		transform.parent = spawner.transform;
		// A random engine pitch per car makes the cars sound different.
		GetComponent<AudioSource>().pitch = Random.Range(0.5f,2.5f);
		GetComponent<AudioSource>().volume = 0.65f;
		GetComponent<AudioSource>().Play();

		if(isLeft)
			this.transform.Rotate (0, 90, 0);
		
		else {
			this.transform.Rotate (0, -90, 0);
			spd = maxSpeed;}

		horns = new AudioClip[4];
		for (int i=0;i<horns.Length;i++)
			horns[i] = Resources.Load("audio/horn"+(i+1)) as AudioClip;


		skid = Resources.Load("audio/skid") as AudioClip;


		transform.Translate(0, 0.1f, 0);
	}
	
	// Update is called once per frame
	void Update () {
		// While traffic is frozen the car only brakes; it neither moves nor counts distance.
		if(trafficScript.gameScript != null && trafficScript.gameScript.freezeTraffic) {
			if(spd>0) spd -= (100*Time.deltaTime);
		}
		else {
		RaycastHit hit = new RaycastHit();
		// The ray starts one unit higher, and the matching drop below restores the position before
		// the car moves.
		transform.Translate(0, 1, 0); //start ray higher to fix issue when cars go up ramps and miss player contact
		if( Physics.Raycast( transform.position, transform.forward, out hit, 5 ) )
		{			
			// The horn plays once per car, and canSeePlayer stays set after it.
			if(hit.collider.name == "player" && !horn ) {

					gameObject.GetComponent<AudioSource>().PlayOneShot(horns[UnityEngine.Random.Range(0,horns.Length)]);
					GetComponent<AudioSource>().pitch = 1;
					GetComponent<AudioSource>().volume = 1;
					horn = true;
					canSeePlayer = true;
			

			}	

		
			// Braking runs at 100 units per second squared, so from 12 it stops in about 0.12
			// seconds.
			if(spd>0 && hit.collider.name != "player" ) {

				spd -= (100*Time.deltaTime);
				if(!skidSound) {
					gameObject.GetComponent<AudioSource>().PlayOneShot(skid);
					GetComponent<AudioSource>().pitch = 1;
					GetComponent<AudioSource>().volume = 1;
					skidSound = true;
			}
		}
			
		} else {
			// With a clear path the car regains speed at 5 units per second squared.
			if(spd<maxSpeed) spd += (5*Time.deltaTime);
		}	


			
		transform.Translate(0, -1, 0);


		//rotate wheels
		foreach (Transform child in transform)
		{
			if(child.transform.gameObject.name.Contains ("wheel")) {
				child.transform.Rotate(spd*100*Time.deltaTime, 0, 0);
				
			}
			if(child.transform.gameObject.name.Contains ("Buick:Layer")) {
				child.transform.Rotate(spd*100*Time.deltaTime, 0, 0);

			}
		}

		// At 12 units per second the car covers 40 units in about 3.3 seconds, then lowers the
		// spawner's car count and destroys itself.
		dist += spd * Time.deltaTime;
		if(dist>40) {			
			trafficScript.carCtr--;			
			Destroy(gameObject);
		}
		else
			transform.Translate(0,0,spd*Time.smoothDeltaTime);
		
		}
	}

    
	/// <summary>
	/// Each call raises maxSpeed by 0.25 and cancels pending invokes of itself once maxSpeed equals
	/// 12.
	/// </summary>
	public virtual void speedUp() {
		maxSpeed+=0.25f;
		if(maxSpeed==12) CancelInvoke("speedUp");
		
		
		
	}
}
