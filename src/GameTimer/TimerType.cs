/*
 * Says whether a timer fires a single time or repeats in a loop.
 */
using UnityEngine;
namespace GameTimer
{
	public enum TimerType
	{
		once,
		loop
	}
}
