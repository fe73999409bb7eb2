// Stand-in for 2D Toolkit's tk2dCameraAnchor and tk2dBaseSprite (no camera layout): the anchor settings are only kept.
using UnityEngine;

public class tk2dCameraAnchor : MonoBehaviour
{
	[SerializeField] Camera anchorCamera;
	[SerializeField] Vector2 anchorOffsetPixels;
	[SerializeField] tk2dBaseSprite.Anchor anchor = tk2dBaseSprite.Anchor.UpperLeft;

	public Camera AnchorCamera { get { return anchorCamera; } set { anchorCamera = value; } }
	public Vector2 AnchorOffsetPixels { get { return anchorOffsetPixels; } set { anchorOffsetPixels = value; } }
	public tk2dBaseSprite.Anchor AnchorPoint { get { return anchor; } set { anchor = value; } }

	/// <summary>Nothing is laid out here: the transform stays as it is.</summary>
	public void ForceUpdateTransform() { }
}

public abstract class tk2dBaseSprite : MonoBehaviour
{
	public enum Anchor
	{
		LowerLeft,
		LowerCenter,
		LowerRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		UpperLeft,
		UpperCenter,
		UpperRight,
	}
}
