/*
 * Unity component whose only member, Main, is empty and does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class BetF : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
