/*
 * Spins its object about Y at 180 degrees per second and destroys it after 12 seconds. It is
 * destroyed sooner when a collider tagged player enters its trigger while gameState is not
 * gameOver; that contact first plays sound 14 and calls gameScript.stopSign.
 */
using System;
using HoverboardHank;

[Serializable]
public class stopScript : UnityEngine.MonoBehaviour
{
	private UnityEngine.GameObject gameController;
	private gameScript gameScript;
	private float ypos;

	public virtual void Start()
	{
		gameController = UnityEngine.GameObject.FindWithTag("gameCtr");
		gameScript = gameController.GetComponent<gameScript>();
		Invoke("killMe", 12);
	}

	public virtual void Update()
	{
		transform.Rotate(0, 180 * UnityEngine.Time.deltaTime, 0);
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider hit)
	{
		// Contacts are ignored once the game is over.
		if ((gameScript.gameState == "gameOver"))
			return;

		if ((hit.GetComponent<UnityEngine.Collider>().gameObject.tag == "player"))
		{
			gameScript.playSound(14);
			gameScript.stopSign();
			killMe();
		}
	}

	public virtual void killMe()
	{
		UnityEngine.Object.Destroy(gameObject);
	}
}
