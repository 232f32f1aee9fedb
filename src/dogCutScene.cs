/*
 * Cut-scene dog that plays its run animation at 2.5x speed and orbits the world origin about the
 * left axis. It destroys itself four seconds after Start through Invoke.
 */
using System;
using UnityEngine;

[Serializable]
public class dogCutScene : MonoBehaviour
{
    public dogCutScene()
    {
    }

    public virtual void Start()
    {
        GetComponent<Animation>()["run"].speed = 2.5f;
        Invoke("killDog", 4.0f);
    }

    public virtual void Update()
    {
        transform.RotateAround(Vector3.zero, Vector3.left, -1 * Time.deltaTime);
    }

    public virtual void killDog()
    {
        Destroy(transform.gameObject);
    }

    public virtual void Main()
    {
    }
}
