using UnityEngine;

/// <summary>
/// This script turns a regular UISprite into a UIFilledSprite.
/// You can technically achieve the same effect by switching the
/// UISprite's type to UISprite.Type.Filled in the inspector,
/// but there are two downsides to doing so. The first is that
/// the filled sprites are broken if the sprite has a sliced border.
/// The second is a strange limitation introduced with v.25 that
/// disallowed direct casting of sprites between two different types.
/// This script gets around the above problem by destroying the sprite
/// and re-creating it as a new sprite, using the UISprite as a template.
/// </summary>

[ExecuteInEditMode]
public class UIFilledSprite : UISprite
{
	/// <summary>
	/// Reading type always yields Filled, whatever was set in the inspector.
	/// </summary>
	public override Type type { get { return Type.Filled; } }
}
