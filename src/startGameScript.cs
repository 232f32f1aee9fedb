/*
 * Shows a splash chosen by device model, fades it in, then fades it out and loads the menu scene.
 * Fade-out begins 4 seconds after Start, or 1.5 seconds after HHManager raises OnCanStartGame,
 * whichever comes first. The handler is attached only while the component is enabled.
 */
using System;
using HoverboardHank;

[Serializable]
public class startGameScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUITexture splashIpad;
	public UnityEngine.GUITexture splashIphone;

	private bool fade;
	private UnityEngine.GUITexture splash;

	public virtual void setupDelegates()
	{
		UnityEngine.MonoBehaviour.print("SETTIGN UP startgame DELEGATES");

		//ACTIONS
		HHManager.OnCanStartGame += new HHManager.StateSyncAction(this.onCanStartGame);
	}


	public virtual void removeDelegates()
	{
		// Removing with a newly built delegate works because delegates compare equal by target and
		// method.
		HHManager.OnCanStartGame -= new HHManager.StateSyncAction(this.onCanStartGame);
	}

	public virtual void onCanStartGame()
	{
		UnityEngine.MonoBehaviour.print("Can start game - STARTGAMESCRIPT");

		Invoke("fadeOut", 1.5f);
	}

	public virtual void OnEnable()
	{
		setupDelegates();
	}

	public virtual void OnDisable()
	{
		removeDelegates();
	}

	public virtual void Start()
	{
		splashIpad.enabled = false;
		splashIphone.enabled = false;
		splash = splashIphone;
		if (UnityEngine.SystemInfo.deviceModel.Contains("iPad"))
			splash = splashIpad;
		UnityEngine.MonoBehaviour.print(splash);
		splash.enabled = true;
		UnityEngine.Color splashColor = splash.color;
		splashColor.a = 0;
		splash.color = splashColor;

		Invoke("fadeOut", 4);
	}


	public virtual void Update()
	{
		UnityEngine.Color splashColor;
		if (!(fade))
		{
			splashColor = splash.color;
			// Alpha is never clamped while fading in, so the fade-out takes as long to reach 0 as
			// the fade-in ran.
			splashColor.a += 0.5f * UnityEngine.Time.deltaTime;
			splash.color = splashColor;
		}
		if (fade)
		{
			splashColor = splash.color;
			splashColor.a += -0.5f * UnityEngine.Time.deltaTime;
			splash.color = splashColor;
			// Loads the menu once alpha has dropped to 0 or below.
			if (!(splash.color.a > 0))
				UnityEngine.Application.LoadLevel("menu");
		}

	}

	public virtual void fadeOut()
	{
		fade = true;
	}
}
