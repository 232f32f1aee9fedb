/*
 * Handles the player's reactions and face. Trigger contacts are sorted into a direction string
 * that goes to gameScript.doCollision, and side raycasts switch gameScript.zoomOut. The face
 * texture is animated by a blink that reschedules itself. gameScript is taken from the
 * gameController field in Start, so Start must run before Update or any trigger. Other methods let
 * callers set a fixed face, show a timed message, swap shaders for invincibility and turn two
 * spark effects on or off.
 */
using UnityEngine;

[System.Serializable]
public class playerScript : MonoBehaviour 
{	
	public GUIText message;
	public GameObject gameController;
	public Collider[] toIgnore;
	public Texture2D[] faces;
	public Material faceMat;
	public LayerMask mask;
	public GameObject board;
	public GameObject playerSkin;
	public GameObject[] sparks;
	[HideInInspector]
	public bool invincible;
	private string mess;
	private string hitDir = "";
	private gameScript gameScript;
	
	private int lev;
	
	private Shader normalShader;
	private Shader invinceShader;
				
	public virtual void Start() 
	{
		print("Player " + gameObject);

	    this.gameScript = gameController.GetComponent<gameScript>();
		lev = gameScript.levelId;
		// Physics ignores collisions between each listed collider and the player's own collider.
		for (int i = 0, len = toIgnore.Length; i < len; i++) {
			Collider coll = toIgnore[i];
			Physics.IgnoreCollision(coll.GetComponent<Collider>(), GetComponent<Collider>());
		}
		
		// The face is the skin's third material; it shows faces[1] until the eyes open 1.2 seconds
		// later.
		faceMat = playerSkin.GetComponent<Renderer>().materials[2];
		faceMat.mainTexture = faces[1];
		Invoke("openEyes", 1.2f);
		Invoke("blink", 3);
		
		// This shader is read from the skin's first material, and showInvincible later puts it
		// back on every material.
		normalShader = playerSkin.GetComponent<Renderer>().material.shader;
		invinceShader = Shader.Find ("Mobile/Particles/Additive");
		
		showSparks(false);
	}
	
    public virtual void Update()
	{
		bool left = false;
		bool right = false;
		
		RaycastHit hit = new RaycastHit ();
		if (Physics.Raycast (transform.position, -transform.right, out hit, 50, mask)) {
			left = true;
		}
		if (Physics.Raycast (transform.position, transform.right, out hit, 50, mask)) {
			right = true;
		}
		// Zooms out whenever either side ray finds no edge within 50 units.
		if (!left || !right)
			gameScript.zoomOut = true;
		else
			gameScript.zoomOut = false;
	}
  
    public virtual void OnTriggerEnter(Collider hit)
	{
		if (hit.GetComponent<Collider>().gameObject.tag == "jump") {
			this.gameScript.doJump();
		}
		if (hit.GetComponent<Collider>().gameObject.tag == "leftSide") {
			hitDir = "Left";
		}
		if (hit.GetComponent<Collider>().gameObject.tag == "rightSide") {
			hitDir = "Right";
		}
		
		// hitDir is a field that is not reset here, so these checks run only while it is empty. A
		// side hit set just above, or a value left by an earlier trigger, skips them and is passed
		// on unchanged.
		if (hitDir == "") {
		if (hit.GetComponent<Collider>().gameObject.tag == "proxy") {
			hitDir = "Back";
		}
		// Hazards count only when the player is not invincible or the game is over, and each also
		// needs gameScript.onfloor.
		if (invincible != true || this.gameScript.gameState == "gameOver") {
		if (hit.GetComponent<Collider>().gameObject.tag == "obstacles" && this.gameScript.onfloor == true) {
			hitDir = "Back";	
		}
		if (hit.GetComponent<Collider>().gameObject.tag == "traffic" && this.gameScript.onfloor == true) {
			// The vehicle is raised by 0.15, and its z becomes the stick point; for a lowrider
			// whose driveScript has isLeft set, the point is reduced by 0.9.
			float yPos = hit.GetComponent<Collider>().gameObject.transform.position.y + 0.15f;
			Vector3 position = hit.GetComponent<Collider>().gameObject.transform.position;
			position.y = yPos;
			hit.GetComponent<Collider>().gameObject.transform.position = position;
			float playerZ = hit.transform.position.z;
			if (hit.GetComponent<Collider>().gameObject.name == "lowrider") {
				driveScript lowriderScript = hit.GetComponent<Collider>().gameObject.GetComponent<driveScript>();
				if (lowriderScript.isLeft)
					playerZ = playerZ - 0.9f;
			}
			this.gameScript.stickPlayer(hit.GetComponent<Collider>().gameObject, playerZ);
			hitDir = "Stick";
		}
		if (hit.GetComponent<Collider>().gameObject.tag == "police" && this.gameScript.onfloor == true) {
			hitDir = "FrontHit";	
		}
		}
		// Invincibility blanks whatever this block produced before doCollision is called.
		if (invincible == true) {
			hitDir = "";
		}
		}
		this.gameScript.doCollision(hitDir);
	}
	
	public virtual void blink()
	{
		faceMat.mainTexture = faces[1];
		Invoke("openEyes", 0.2f);
		// An integer Random.Range schedules the next blink 1, 2 or 3 seconds later, and each blink
		// shows faces[1] for 0.2 seconds.
		Invoke("blink", Random.Range(1,4));
	}
	
	public virtual void openEyes()
	{
		faceMat.mainTexture = faces[0];
	}
	
	public virtual void setFace(int opt)
	{
		faceMat.mainTexture = faces[opt];
		// Cancelling both timers keeps the chosen face from being overwritten; nothing here
		// restarts the blinking.
		CancelInvoke("blink");
		CancelInvoke("openEyes");
	}
	
	public virtual void showMess(string mess)
	{
		this.message.text = mess;
    	Invoke("clearMessage", 2.0f);
	}
	
	public virtual void clearMessage()
	{
		this.message.text = "";
	}
	
	public virtual void showInvincible(bool opt)
	{	
		Shader shade = null;
		if (opt)
			shade = invinceShader;
		else
			shade = normalShader;
		
		Material[] materials = playerSkin.GetComponent<Renderer>().materials;
		for (int i = 0; i < materials.Length; i++) {
    		materials[i].shader = shade;
		}
	}
	
	public virtual void showSparks(bool opt)
	{
		if (opt) {
			// Needs at least two entries in sparks, each with a ParticleSystem.
			sparks[0].GetComponent<ParticleSystem>().Play();
			sparks[1].GetComponent<ParticleSystem>().Play();
		} else {
			sparks[0].GetComponent<ParticleSystem>().Stop();
			sparks[1].GetComponent<ParticleSystem>().Stop();
		}
	}
}
