/*
 * Moves its own object to one of two fixed heights while keeping x and z: y = 3 for selectBall and
 * y = 1.5 for selectSquare.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjSelector : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void selectBall()
	{
		Vector3 position = gameObject.transform.position;
		position.y = 3;
		gameObject.transform.position = position;
	}

	public virtual void selectSquare()
	{
		Vector3 position = gameObject.transform.position;
		position.y = 1.5f;
		gameObject.transform.position = position;
	}

	public virtual void Main()
	{
	}
}
