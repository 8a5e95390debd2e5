/*
 * An empty component, since Update and Main do nothing.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class EmptyUpdateBehaviour : MonoBehaviour
{
	public void Update ()
	{
	}

	public void Main ()
	{
	}
}
