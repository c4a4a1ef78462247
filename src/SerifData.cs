/*
 * Exposes scene-configured dialogue lists through static accessors, and all of them read the one
 * instance last stored by Awake.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// セリフのデータ。Managerシーンに置き、インスペクタで設定したリストを静的に公開する
/// どのリストも CharacterID の値で引くので、その順に並べる。Awake より前に使うと例外になる
/// </summary>
public class SerifData : MonoBehaviour {

	[SerializeField]
	private List<BabySerifData> babySerifList = new List<BabySerifData>();
	[SerializeField]
	private List<ChildSerifData> childSerifList = new List<ChildSerifData>();
	[SerializeField]
	private List<AdultSerifData> adultSerifList = new List<AdultSerifData>();
	/// <summary>
	/// ガチャで生まれたときの第一声
	/// </summary>
	[SerializeField]
	private List<string> bornSerifList = new List<string>();

	static SerifData current;

	public static List<BabySerifData> BabySerifList
	{
		get { return current.babySerifList; }
	}

	public static List<ChildSerifData> ChildSerifList
	{
		get { return current.childSerifList; }
	}

	public static List<AdultSerifData> AdultSerifList
	{
		get { return current.adultSerifList; }
	}

	void Awake()
	{
		// If a second SerifData wakes, it replaces the first, and every static accessor then reads
		// the newer object's lists.
		current = this;
	}

	public static string GetBornSerif(CharacterID _id)
	{
		// An id whose int value is negative, or at least the list's count, throws
		// ArgumentOutOfRangeException.
		return current.bornSerifList[(int)_id];
	}
}
