using NCMB.Internal;

namespace NCMB
{
	/// <summary>
	/// ExecuteScript取得時に実行されるコールバック
	/// </summary>
	public delegate void NCMBExecuteScriptCallback(byte[] data, NCMBException error);
}
