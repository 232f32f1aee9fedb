/*
 * Helpers for sampling frame rate, converting between comma-separated text and number arrays,
 * formatting seconds as a clock string, and copying one object's position and rotation onto
 * another.
 */
using UnityEngine;

[System.Serializable]
public class tools {
	public int frameCount;
	public float nextUpdate;
	public float fps;
	/// <summary>
	/// Samples per second taken by getFps.
	/// </summary>
	public float updateRate;
	public string[] inventory;
	public tools () {
		updateRate = 4.0f;
	}
	public virtual void startFpsCheck () {
		nextUpdate = Time.time;
	}
	/// <summary>
	/// Call once per frame after startFpsCheck. Every 1/updateRate seconds it multiplies the frames
	/// counted by updateRate; 15 frames in 0.25 s gives 60. Between samples it returns the last
	/// value.
	/// </summary>
	public virtual float getFps () {
		++frameCount;
		if (Time.time>nextUpdate) {
			nextUpdate += 1.0f/updateRate;
			fps = frameCount*updateRate;
			frameCount = 0;
		}
		return fps;
	}
	public virtual UnityScript.Lang.Array stringToArray (string str) {
		// An empty string gives an empty array instead of one parsed entry.
		if (str==string.Empty) {
			UnityScript.Lang.Array result = new int[0];
			return result;
		}
		var strArray = str.Split(","[0]);
		UnityScript.Lang.Array numbers = new int[strArray.Length];
		var i = 0;
		while (i < strArray.Length) {
			numbers[i] = UnityScript.Lang.UnityBuiltins.parseInt(strArray[i]);
			++i;
		}
		return numbers;
	}
	public virtual UnityScript.Lang.Array stringToFloatArray (string str) {
		// With no empty check, an empty string splits into one empty entry that still gets parsed.
		var strArray = str.Split(","[0]);
		UnityScript.Lang.Array numbers = new float[strArray.Length];
		var i = 0;
		while (i < strArray.Length) {
			numbers[i] = UnityScript.Lang.UnityBuiltins.parseFloat(strArray[i]);
			++i;
		}
		return numbers;
	}
	/// <summary>
	/// Joins without a trailing comma, so 1, 2, 3 becomes "1,2,3".
	/// </summary>
	public virtual string arrayToString (UnityScript.Lang.Array a) {
		var result = string.Empty;
		var i = 0;
		while (i < a.length) {
			result = result+a[i];
			if (i < a.length-1) {
				result = result+",";
			}
			++i;
		}
		return result;
	}
	/// <summary>
	/// 75.5 gives 1 minute, 15 seconds and 50 hundredths, shown as "1:15:50".
	/// </summary>
	public virtual string formatTime (float tm) {
		var totalSeconds = (int)tm;
		var minutes = totalSeconds/60;
		var seconds = totalSeconds%60;
		var hundredths = (int)((tm*100)%100);
		return string.Format("{0:0}:{1:00}:{2:00}", minutes, seconds, hundredths);
	}
	public virtual void setTransform (GameObject t1, GameObject t2) {
		t1.transform.position = t2.transform.position;
		t1.transform.rotation = t2.transform.rotation;
	}
}
