/*
 * Spins this object about its Y axis at 30 degrees per second, and each direct child about its own
 * X axis at 100.
 */
using System;
using HoverboardHank;
using UnityEngine;
using UnityScript;

[Serializable]
public class spinBoardsScript : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.Rotate(0, 30 * UnityEngine.Time.deltaTime, 0);

		foreach (UnityEngine.Transform child in transform)
		{
			child.transform.Rotate(100 * UnityEngine.Time.deltaTime, 0, 0);
		}
	}
}
