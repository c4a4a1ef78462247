namespace NCMB.Internal
{
	/// <summary>
	/// HTTPリクエストのメソッドタイプ
	/// </summary>
	internal enum ConnectType{
		/// <summary>
		/// GET is 0, which is the default of a ConnectType field.
		/// </summary>
		GET,
		POST,
		PUT,
		DELETE
	}
}
