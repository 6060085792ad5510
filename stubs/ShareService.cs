// Stand-in for the share service: the device's share sheet and the Facebook share dialog. A share
// is logged and counts as done: the listener, when set, is sent ShareSuccess.
using UnityEngine;

public class ShareService : MonoBehaviour
{
	public GameObject listener;

	public virtual void DoShare()
	{
		Share("share sheet");
	}

	public virtual void DoSimpleShare()
	{
		Share("simple share");
	}

	/// <summary>On the end screen's Facebook button: a tap opens the Facebook share dialog.</summary>
	public virtual void OnTouchHandler()
	{
		Share("Facebook share dialog");
	}

	void Share(string kind)
	{
		Debug.Log("Shared through the " + kind + " from " + name);
		if (listener) listener.SendMessage("ShareSuccess");
	}
}
