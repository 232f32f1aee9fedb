using UnityEngine;

[System.Serializable]
public class tools {
	public int frameCount;
	public float nextUpdate;
	public float fps;
	public float updateRate;
	public string[] inventory;
	public tools () {
		updateRate = 4.0f;
	}
	public virtual void startFpsCheck () {
		nextUpdate = Time.time;
	}
	/// <summary>
	/// Call once per frame. Every 1/updateRate seconds the frame count is scaled to a per second
	/// rate: 4 checks a second, 15 frames gives 60 fps.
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
		// An empty string gives an empty array instead of one unparsed element.
		if (str==string.Empty) {
			UnityScript.Lang.Array result = new int[0];
			return result;
		}
		var strArray = str.Split(","[0]);
		UnityScript.Lang.Array val = new int[strArray.Length];
		var val2 = 0;
		var array = strArray;
		while (val2 < array.Length) {
			var t = array[val2];
			val[val2] = UnityScript.Lang.UnityBuiltins.parseInt(t);
			++val2;
		}
		return val;
	}
	/// <summary>
	/// Unlike stringToArray, an empty string is not special-cased and gives one element.
	/// </summary>
	public virtual UnityScript.Lang.Array stringToFloatArray (string str) {
		var strArray = str.Split(","[0]);
		UnityScript.Lang.Array val = new float[strArray.Length];
		var val2 = 0;
		while (val2 < strArray.Length) {
			val[val2] = UnityScript.Lang.UnityBuiltins.parseFloat(strArray[val2]);
			++val2;
		}
		return val;
	}
	public virtual string arrayToString (UnityScript.Lang.Array a) {
		var val = string.Empty;
		var val2 = 0;
		while (val2 < a.length) {
			val = val+a[val2];
			if (val2 < a.length-1) {
				val = val+",";
			}
			++val2;
		}
		return val;
	}
	/// <summary>
	/// Minutes, seconds, hundredths: 75.5 gives "1:15:50".
	/// </summary>
	public virtual string formatTime (float tm) {
		var val = (int)tm;
		var val2 = val/60;
		var val3 = val%60;
		var val4 = (int)((tm*100)%100);
		return string.Format("{0:0}:{1:00}:{2:00}", val2, val3, val4);
	}
	public virtual void setTransform (GameObject t1, GameObject t2) {
		t1.transform.position = t2.transform.position;
		t1.transform.rotation = t2.transform.rotation;
	}
}
