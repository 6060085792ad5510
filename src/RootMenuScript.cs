/*
 * Chooses a scene at launch: the end screen if the GameFinished flag is 1, otherwise the mobile
 * menu on iPhone or Android and the PC menu anywhere else.
 */
using System;
using UnityEngine;

[Serializable]
public class RootMenuScript : MonoBehaviour
{
	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("GameFinished", 0) == 1)
		{
			Application.LoadLevel("end_screen");
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			Application.LoadLevel("menu_mobile");
		}
		else
		{
			Application.LoadLevel("menu_pc");
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
