// Stand-in for NGUI's UILabel and UIFont (no rendering): the label holds its text, font and colour.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	[SerializeField] UIFont mFont;

	public string text { get { return mText; } set { mText = value ?? ""; } }
	public UIFont bitmapFont { get { return mFont; } set { mFont = value; } }
}

public class UIFont : MonoBehaviour
{
}
