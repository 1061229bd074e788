using System;
using System.Collections;
using UnityEngine;

public static class AceHelper
{
	/// <summary>A coroutine that waits that many seconds of game time, then calls back.</summary>
	public static IEnumerator waitThenCallback(float seconds, Action callback)
	{
		yield return new WaitForSeconds(seconds);
		callback();
	}

	/// <summary>Maps value from the range from1..to1 onto from2..to2, linearly and without clamping.</summary>
	public static float Remap(this float value, float from1, float to1, float from2, float to2)
	{
		return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
	}
}
