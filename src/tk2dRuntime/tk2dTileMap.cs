using UnityEngine;

/// <summary>
/// The flags sit in the high byte, above the bits used for the tile index.
/// </summary>
[System.Flags]
public enum tk2dTileFlags
{
	None = 0,
	FlipX = 0x01000000,
	FlipY = 0x02000000,
	Rot90 = 0x04000000,
};

namespace tk2dRuntime
{
	/// <summary>
	/// Goes through all <see cref="tk2dSpriteCollectionData"/>s that the underlying class uses<br/>
	/// and makes sure that all changes made to the these collections have been built.<br/>
	/// Used internally only.</summary>
	public interface ISpriteCollectionForceBuild
	{
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
		void ForceBuild();
	}
}
