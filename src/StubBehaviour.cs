/*
 * An empty component whose Update and Main do nothing.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class StubBehaviour : MonoBehaviour
{
	public void Update ()
	{
	}

	public void Main ()
	{
	}
}
