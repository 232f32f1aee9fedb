/*
 * Keeps its game object alive across scene loads, so these menu and scene settings stay available
 * after the scene changes.
 */
using UnityEngine;

[System.Serializable]
public class persistScript : MonoBehaviour
{
	[HideInInspector]
	public string menuMode = "";
	[HideInInspector]
	public int customSelect;
	[HideInInspector]
	public int selectedItemCtr;
	[HideInInspector]
	public int boardCtr;
	[HideInInspector]
	public string gameScene = "";
	public bool videoGrab;
	public bool puddle;
	
	public virtual void Start()
	{
		DontDestroyOnLoad(transform.gameObject);
	}
}
