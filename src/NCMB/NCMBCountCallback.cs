namespace NCMB
{
	/// <summary>
	/// 件数を取得時に実行されるコールバック
	/// </summary>
	public delegate void NCMBCountCallback(int count,NCMBException error);
}
