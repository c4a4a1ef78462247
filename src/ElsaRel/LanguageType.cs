/*
 * Lists the two languages the game's text can be shown in.
 */
namespace ElsaRel{

	public enum LanguageType
	{
		Japanese,
		English,
	}


}
