/*
 * A component with only an empty Main, so it adds no behaviour.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class IdleBehaviour : MonoBehaviour
{
	public void Main ()
	{
	}
}
