/*
 * Pickup that spins in place. When the player touches it, it plays sound 3, restores power through
 * the controller's gameScript and removes itself.
 */
using System;
using UnityEngine;

[Serializable]
public class batteryScript : MonoBehaviour
{
    private GameObject gameController;
    private gameScript gameScript;
    private float ypos;

    public batteryScript()
    {
    }

    public virtual void Start()
    {
        // Start looks the controller up once, so it must already exist when the pickup spawns.
        gameController = GameObject.FindWithTag("gameCtr");
        this.gameScript = gameController.GetComponent<gameScript>();
        transform.Rotate(0, UnityEngine.Random.Range(1, 360), 0);
        ypos = transform.position.y;
    }

    public virtual void Update()
    {
        // One full turn per second regardless of frame rate.
        transform.Rotate(0, 360 * Time.deltaTime, 0);
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.GetComponent<Collider>().gameObject.tag == "player")
        {
            gameScript.playSound(3);
            gameScript.fullPower();
            Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
