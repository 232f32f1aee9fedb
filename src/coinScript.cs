/*
 * Spinning pickup that credits valu coins to gameScript when the player touches it, then destroys
 * itself.
 */
using System;
using UnityEngine;

[Serializable]
public class coinScript : MonoBehaviour
{
    public int valu;
    private GameObject gameController;
    private gameScript gameScript;

    public coinScript()
    {
        // A value of 1 marks a single coin; larger values change both the pickup rule and the
        // sound.
        valu = 1;
    }

    public virtual void Start()
    {
        gameController = GameObject.FindWithTag("gameCtr");
        this.gameScript = gameController.GetComponent<gameScript>();
        transform.Rotate(0, UnityEngine.Random.Range(1, 360), 0);
    }

    public virtual void Update()
    {
        transform.Rotate(0, 360 * Time.deltaTime, 0);
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        // Multi-value coins are ignored while the player is on the floor. With valu 5 and onfloor
        // true nothing happens; otherwise 5 coins are added and sound 16 plays.
        if (valu > 1 && gameScript.onfloor)
        {
            return;
        }
        if (hit.GetComponent<Collider>().gameObject.tag != "player")
        {
            return;
        }
        gameScript.updateCoins(valu);

        if (valu > 1)
        {
            gameScript.playSound(16);
        }
        else
        {
            gameScript.playSound(2);
        }
        Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
