// Stand-in for the NativeDialogs Android dialog plug-in. The dialog is logged and stays open until
// the host answers it with a button index, which is handed to the caller's callback.
using System;
using UnityEngine;

public class NativeDialogs {
	public static NativeDialogs Instance = new NativeDialogs();
	Action<int> callback;

	public void ShowMessageBox(string title, string message, string[] buttons, bool cancelable, Action<int> callback) {
		Debug.Log("Dialog: " + title + " | " + message + " [" + string.Join(", ", buttons) + "]");
		this.callback = callback;
	}

	// Host side: whether a dialog waits for an answer, and the answer.
	public bool IsOpen { get { return callback != null; } }

	public void Answer(int buttonIndex) {
		Action<int> answered = callback;
		callback = null;
		answered(buttonIndex);
	}
}
