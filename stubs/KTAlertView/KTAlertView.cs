// Stand-in for the KTAlertView iOS alert plug-in. The alert is logged and stays open until the host
// answers it with a button index, which raises AlertViewReturned with the alert's tag.
using UnityEngine;

public class KTAlertView {
	public delegate void AlertViewDelegate(int tag, int clickedIndex);
	public static KTAlertView sharedInstance = new KTAlertView();
	public event AlertViewDelegate AlertViewReturned;
	int? openTag;

	public void ShowAlertViewCS(string title, string message, string cancelButton, string[] buttons, int tag) {
		Debug.Log("Alert: " + title + " | " + message + " [0: " + cancelButton + "]");
		openTag = tag;
	}

	// Host side: whether an alert waits for an answer, and the answer.
	public bool IsOpen { get { return openTag.HasValue; } }

	public void Answer(int buttonIndex) {
		int tag = openTag.Value;
		openTag = null;
		AlertViewReturned?.Invoke(tag, buttonIndex);
	}
}
