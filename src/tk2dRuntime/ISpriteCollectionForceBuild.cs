namespace tk2dRuntime
{
	/// <summary>
	/// Sprite collection force build.
	/// TK2D Layout Editorで使用される
	/// </summary>
	public interface ISpriteCollectionForceBuild {
		/// <summary>
		/// Reports whether this object uses the given sprite collection.
		/// </summary>
		bool UsesSpriteCollection( tk2dSpriteCollectionData spriteCollection );
		void ForceBuild();
	}
}
