/*
 * Loads the MainScene scene as soon as this component starts.
 */
using System;
using HoverboardHank;

[Serializable]
public class startupScript : UnityEngine.MonoBehaviour
{

	public virtual void Start()
	{
		UnityEngine.Application.LoadLevel("MainScene");
	}

}
