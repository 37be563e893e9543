using UnityEngine;

/// <summary>
/// This script turns a regular UISprite into a UITiledSprite.
/// You can technically achieve the same effect by switching the
/// UISprite's type to UISprite.Type.Tiled in the inspector,
/// but there are two downsides to doing so. The first is that
/// the tiled sprites contain an unnecessary amount of geometry
/// if their geometry type is set to "Simple". The second is a
/// strange limitation introduced with v.25 that disallowed
/// direct casting of sprites between two different types.
/// This script gets around the above problems and re-creates
/// the sprite fully as a tiled sprite, which reduces the number
/// of vertices used.
/// </summary>

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// Overrides the Sliced type inherited from UISlicedSprite, so this always reports Tiled,
	/// keeping the other inherited behavior.
	/// </summary>
	public override Type type { get { return Type.Tiled; } }
}
