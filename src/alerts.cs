/*
 * Serializable helper that builds an on-screen alert from a texture and a text prefab, then checks
 * mouse clicks against its OK and close rectangles. showAlert creates the objects and records
 * alertId. The host calls updateState each frame with the object that receives alertboxOK or
 * alertboxClose, and removeAlert then tears everything down.
 */
using System;
using UnityEngine;

[Serializable]
public class alerts
{
    public GameObject alertbox;
    public GameObject alertMessage;
    public bool alertboxOpen;
    public Rect close;
    public Rect ok;
    public int alertId;

    public alerts()
    {
    }

    public virtual void norm()
    {
    }

    public virtual void showAlert(string str, int id)
    {
        // Layout is authored for a 768-pixel-wide screen. At width 1536 the scaler is 2, so the
        // box becomes 1260 by 748 and its left edge sits at 768 - 630 = 138.
        float scaler = Screen.width / 768f;
        alertbox = new GameObject();
        alertbox.name = "alertbox";
        alertbox.transform.position = new Vector3(0, 0, 100);
        alertbox.transform.localScale = new Vector3(0, 0, 0);
        GUITexture texture = alertbox.AddComponent<GUITexture>();
        Texture2D tex = (Texture2D)UnityEngine.Object.Instantiate(Resources.Load("textures/alerts/ok", typeof(Texture2D)));
        texture.texture = tex;
        float width = 630 * scaler;
        float height = 374 * scaler;
        // pixelInset is a struct property, so each edit copies it, changes one field and assigns
        // it back.
        Rect inset = texture.pixelInset;
        inset.width = width;
        texture.pixelInset = inset;
        inset = texture.pixelInset;
        inset.height = height;
        texture.pixelInset = inset;
        float x = Screen.width / 2 - 315 * scaler;
        inset = texture.pixelInset;
        inset.x = x;
        texture.pixelInset = inset;
        float y = Screen.height / 2 - 188 * scaler;
        inset = texture.pixelInset;
        inset.y = y;
        texture.pixelInset = inset;
        float x2 = width / 2 - 50 * scaler;
        // ok shares the box's bottom y and takes its x from half the box width. close sits right
        // of and above the screen centre and is 80 scaled pixels square.
        ok = new Rect(x2, y, 250 * scaler, 50 * scaler);
        close = new Rect(Screen.width / 2 + 220 * scaler, Screen.height / 2 + 70 * scaler, 80 * scaler, 80 * scaler);
        alertboxOpen = true;
        alertMessage = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("textures/alerts/alertMessage", typeof(GameObject)));
        alertMessage.name = "alertMessage";
        alertMessage.transform.position = new Vector3(0.5f, 0.5f, 101);
        alertMessage.transform.localScale = new Vector3(1, 1, 1);
        alertMessage.GetComponent<GUIText>().fontSize = (int)(40 * scaler);
        alertMessage.GetComponent<GUIText>().text = str;
        alertId = id;
    }

    public virtual void updateState(GameObject go)
    {
        // Mouse position and both rectangles use pixel coordinates from the bottom-left. The two
        // checks are independent, so a click inside both rectangles sends both messages.
        if (ok.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y)) && Input.GetMouseButtonDown(0))
        {
            go.SendMessage("alertboxOK", alertId);
            removeAlert();
        }
        if (close.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y)) && Input.GetMouseButtonDown(0))
        {
            go.SendMessage("alertboxClose", alertId);
            removeAlert();
        }
    }

    /// <summary>
    /// Safe to call after the objects are gone, as Destroy on a destroyed object does nothing.
    /// The box's texture copy from showAlert goes with it.
    /// </summary>
    public virtual void removeAlert()
    {
        if (alertbox)
            UnityEngine.Object.Destroy(alertbox.GetComponent<GUITexture>().texture);
        UnityEngine.Object.Destroy(alertbox);
        UnityEngine.Object.Destroy(alertMessage);
        alertboxOpen = false;
    }
}
