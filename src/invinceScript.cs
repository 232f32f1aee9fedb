/*
 * A pickup that spins in place and, when the object named "player" enters its trigger, plays sound
 * 15, calls the controller's invince method and destroys itself, unless the game is over.
 */
using UnityEngine;

[System.Serializable]
public class invinceScript : MonoBehaviour {
    
    private GameObject gameController;
    private gameScript gameScript;
    private float ypos;

    public void Start()
    {
        // Start must locate the controller tagged "gameCtr" before any trigger fires, or
        // gameScript stays null.
        gameController = GameObject.FindWithTag("gameCtr");
        gameScript = gameController.GetComponent<gameScript>();       
    }

    public void Update()
    {
        // Scaling by deltaTime gives a steady 180 degrees per second around Y, one full turn every
        // two seconds.
        transform.Rotate(0, 180 * Time.deltaTime, 0);
    }

    public void OnTriggerEnter(Collider hit)
    {
        if (gameScript.gameState == "gameOver") return;
        if (hit.GetComponent<Collider>().gameObject.name == "player")
        {
            gameScript.playSound(15);
            gameScript.invince();
            Destroy(this.gameObject);
        }
    }
}
