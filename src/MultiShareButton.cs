/*
 * Touch target for the share button: OnTouchHandler and the DoShare message both end in
 * MultiShare.Share.
 */
using System;
using UnityEngine;

[Serializable]
public class MultiShareButton : MonoBehaviour
{
	public MultiShare multiShare;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void DoShare()
	{
		multiShare.Share();
	}

	public virtual void OnTouchHandler()
	{
		DoShare();
	}

	public virtual void Main()
	{
	}
}
