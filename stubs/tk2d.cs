// Stand-in for the 2D Toolkit renderer (tk2d): a clipped sprite whose bounds come from its
// transform, centred on its position and sized by its scale, and the sprite collection type.
using UnityEngine;

public class tk2dClippedSprite : MonoBehaviour
{
	public Bounds GetBounds()
	{
		return new Bounds(transform.position, transform.localScale);
	}
}

public class tk2dSpriteCollectionData { }
