using System;

[Flags]
public enum tk2dTileFlags
{
	/// <summary>
	/// The flags sit at bits 24 to 26, which leaves the low 24 bits free, and can be combined.
	/// </summary>
	None 		= 0,
	FlipX 		= 1 << 24, //0x1000000
	FlipY 		= 1 << 25, //0x2000000 
	Rot90 		= 1 << 26 //0x4000000 
}
