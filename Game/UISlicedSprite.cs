using UnityEngine;

/// <summary>
/// This script turns a regular UISprite into a UISlicedSprite.
/// You can technically achieve the same effect by switching the
/// UISprite's type to UISprite.Type.Sliced in the inspector,
/// but there are two downsides to doing so. The first is that
/// the sliced sprites will contain an unnecessary amount of
/// geometry since they will have the same complexity as the
/// tiled type of sprites. The second is a strange limitation
/// introduced with v.25 that disallowed direct casting of
/// sprites between two different types.
/// This script gets around the above problems by destroying
/// the sprite and re-creating it as a new sprite, using the
/// UISprite as a template.
/// </summary>

[ExecuteInEditMode]
public class UISlicedSprite : UISprite
{
	/// <summary>
	/// Always reports Sliced; UITiledSprite derives from this class and overrides the type again.
	/// </summary>
	public override Type type { get { return Type.Sliced; } }
}
