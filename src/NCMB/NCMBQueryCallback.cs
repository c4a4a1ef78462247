using System.Collections.Generic;

namespace NCMB
{
	/// <summary>
	/// 検索条件に一致するデータを取得時に実行されるコールバック
	/// </summary>
	public delegate void NCMBQueryCallback<T>(List<T> objects,NCMBException error);
}
