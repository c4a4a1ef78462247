namespace NCMB
{
	/// <summary>
	/// 保存、削除処理時に実行されるコールバック
	/// </summary>
	public delegate void NCMBCallback(NCMBException error);
	/// <summary>
	/// 単数条件に一致するデータを取得時に実行されるコールバック
	/// </summary>
	public delegate void NCMBGetCallback<T>(T obj,NCMBException error);
	/// <summary>
	/// ファイル取得時に実行されるコールバック
	/// </summary>
	public delegate void NCMBGetFileCallback(byte[] data,NCMBException error);
}
