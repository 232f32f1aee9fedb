/*
 * Debug overlay that caches the HHManager from the startup scene's ManagerObject. It draws Rate
 * App and Log cash buttons while showTestButtons is set.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

// button tester helps developers
// create puchasing/rating controls in the game
[Serializable]
public class buttonTesterScript : MonoBehaviour
{
    public bool showTestButtons;
    private HHManager manager;

    public buttonTesterScript()
    {
        showTestButtons = true;
    }

    public virtual void Start()
    {
        GameObject go = GameObject.Find("ManagerObject");
        // When this scene is started on its own, the lookup finds nothing and manager stays null
        // after the message.
        if (go == null)
        {
            print("ManagerObject not found, play the game from startup scene.");
            return;
        }
        manager = go.GetComponent<HHManager>();
    }

    //this function defines various UI elements for testing
    public virtual void OnGUI()
    {
        // OnGUI can run several times per frame, so this flag is checked on each pass.
        if (!showTestButtons)
        {
            return;
        }
        if (GUI.Button(new Rect(10, 70, 80, 30), "Rate App"))
        {
        }
        if (GUI.Button(new Rect(10, 120, 80, 30), "Log cash"))
        {
        }
    }

    public virtual void Main()
    {
    }
}
