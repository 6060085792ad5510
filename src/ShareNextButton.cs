/*
 * Touch target for the next button: OnTouchHandler and DoSkip both end in MultiShare.Skip, which
 * leaves the share screen.
 */
using System;
using UnityEngine;

[Serializable]
public class ShareNextButton : MonoBehaviour
{
	public MultiShare multiShare;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void DoSkip()
	{
		multiShare.Skip();
	}

	public virtual void OnTouchHandler()
	{
		DoSkip();
	}

	public virtual void Main()
	{
	}
}
