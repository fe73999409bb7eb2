using UnityEngine;

namespace TextPlate
{
	/// <summary>
	/// プレートの種類（"有"はHave、それ以外はNotHave。Nameは名前だけの表示）
	/// </summary>
	public enum PlateType
	{
		Have,
		NotHave,
		Name,
	}

	/// <summary>
	/// 話し手の位置（"左"はLeft、それ以外はRight）
	/// </summary>
	public enum PointType
	{
		Left,
		Right,
	}

	/// <summary>
	/// 話し手の名前プレート
	/// </summary>
	public class NamePlate : MonoBehaviour
	{
		#region SerializeField

		[SerializeField] private UILabel namelabel;
		[SerializeField] private UISprite plate;

		#endregion

		/// <summary>
		/// プレートの表示
		/// </summary>
		public bool IsActive
		{
			get { return gameObject.activeSelf; }
			set { gameObject.SetActive(value); }
		}

		/// <summary>
		/// 表示する名前
		/// </summary>
		public string NameLabel
		{
			get { return namelabel.text; }
			set { namelabel.text = value; }
		}

		/// <summary>
		/// 非表示にして名前と色を戻す
		/// </summary>
		public void Init()
		{
			IsActive = false;
			NameLabel = string.Empty;
			PlateColor(false);
		}

		/// <summary>
		/// プレートの明暗
		/// </summary>
		/// <param name="dark">暗くするかどうか</param>
		public void PlateColor(bool dark)
		{
			Color color = dark ? Color.gray : Color.white;
			plate.color = color;
			namelabel.color = color;
		}
	}
}
