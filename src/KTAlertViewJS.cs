/*
 * Forwards alert requests by message name to components on its own game object, and only on
 * iPhone. Awake stores the first instance in sharedInstance for global access. A tap comes back as
 * a result string, which is printed.
 */
using System;
using UnityEngine;

[Serializable]
public class KTAlertViewJS : MonoBehaviour
{
    [NonSerialized]
    public static KTAlertViewJS sharedInstance;

    public KTAlertViewJS()
    {
    }

    public virtual void Awake()
    {
        // Only the first instance to wake claims sharedInstance; later copies leave it unchanged.
        if (sharedInstance == null)
        {
            sharedInstance = this;
        }
    }

    public virtual void ShowAlertViewJS(string title, string message, string cancelButton, string[] buttons, int tag)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Every Set message goes out before ShowJSAlertView, so the receiver has all values
            // first. DontRequireReceiver avoids errors when nothing listens.
            gameObject.SendMessage("SetTitle", title, SendMessageOptions.DontRequireReceiver);
            gameObject.SendMessage("SetMessage", message, SendMessageOptions.DontRequireReceiver);
            gameObject.SendMessage("SetCancelButton", cancelButton, SendMessageOptions.DontRequireReceiver);
            gameObject.SendMessage("SetButtons", buttons, SendMessageOptions.DontRequireReceiver);
            gameObject.SendMessage("SetTag", tag, SendMessageOptions.DontRequireReceiver);
            gameObject.SendMessage("ShowJSAlertView", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void AlertViewTappedJS(string resultString)
    {
        print("result= " + resultString);
    }
}
