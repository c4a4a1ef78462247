/// <summary>
/// シングルトンかどうかを判定する属性です。
/// </summary>
internal interface ISingletonMonoBehaviour {
	/// <summary>
	/// A get-only property, so implementers decide whether the object acts as a singleton and
	/// callers cannot change it.
	/// </summary>
	bool isSingletonObject{
		get;
	}
}
