/*
 * Picks fixed (固定) or random (ランダム) fade timing; MinMax holds a float pair.
 */
using UnityEngine;

namespace ElsaRel
{
	public enum PingPongFadeType
	{
		固定,
		ランダム,

	}


	[System.Serializable]
	public struct MinMax{
		[SerializeField] public float minValue;
		[SerializeField] public float maxValue;
	}


}
