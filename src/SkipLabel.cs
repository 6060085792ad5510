/*
 * On touch, stores 1 as CurrentLevel in PlayerPrefs and then loads the play scene, so play starts
 * at level one.
 */
using System;
using UnityEngine;

[Serializable]
public class SkipLabel : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void SkipToGame()
	{
		Debug.Log("Skipping to game");
		PlayerPrefs.SetInt("CurrentLevel", 1);
		Application.LoadLevel("play_screen");
	}

	public virtual void OnTouchHandler()
	{
		SkipToGame();
	}

	public virtual void Main()
	{
	}
}
