/*
 * Drives one character's portrait sprite and its name plate from a script line. PlateChange hides
 * the object and resets the plate when the plate name is empty or "無". Otherwise it shows the
 * portrait unless the plate type is Name, then fills the name plate label unless the plate
 * contains "無(". IsActive reads and writes the active flag of this component's GameObject, which
 * is fetched once and cached.
 */
using System.Collections.Generic;
using UnityEngine;
using static TextData;
using TextPlate;

public class CharacterBase : MonoBehaviour
{
	[SerializeField] private UISprite character;
	[SerializeField] private UISprite option;
	[SerializeField] private NamePlate nameplate;

	private Dictionary<string, Sprite> facelist = new Dictionary<string, Sprite>();
	private GameObject cache_gameobj;

	public bool IsActive
	{
		get => CacheGameObj.activeSelf;
		set => CacheGameObj.SetActive(value);
	}

	public GameObject CacheGameObj
	{
		get
		{
			if(cache_gameobj == null) cache_gameobj = this.gameObject;
			return cache_gameobj;
		}
	} // GameObject CacheGameObj

	public NamePlate Nameplate => nameplate;

	public bool IsOption
	{
		get => option.cachedGameObject.activeSelf;
		set => option.SetActive(value);
	}

	/// <summary>
	/// 各パーツの初期化
	/// </summary>
	public void Init()
	{
		IsActive = false;
		nameplate.Init();
	}

	/// <summary>
	/// 立ち絵の明暗処理
	/// </summary>
	/// <param name="dark">暗くするかどうか</param>
	public void CharacterColor(bool dark)
	{

	}

	/// <summary>
	/// 表示中のときのみ表示状態を切り替える
	/// </summary>
	/// <param name="active">表示するかどうか</param>
	public void PlateActive(bool active)
	{
		// Only an object that is already visible changes, so PlateActive(true) on a hidden object
		// does nothing and the call can only hide.
		if(IsActive) IsActive = active;
	}

	public void PlateColor(bool dark)
	{

	}

	/// <summary>
	/// ネームプレート変更
	/// </summary>
	/// <param name="linedeta"></param>
	public void PlateChange(Data.Content.Line linedeta)
	{
		var plate = linedeta.platename;
		var face = linedeta.face;
		var pointtype = linedeta.pointtype;
		var platetype = linedeta.platetype;
		// プレートが空白か無ならば終了
		if(string.IsNullOrEmpty(plate) || plate == "無")
		{
			IsActive = false;
			nameplate.Init();
			return;
		}
		bool isname = platetype == PlateType.Name;
		IsActive = !isname;

		if(IsActive)
		{
			PlateColor(false);
			// 「顔」ファイルを、"platename"にて置き換える
			string facename = plate;
			// プレーン名にて、"(隠し)"が存在するときは、置き換える
			if(facename.Contains("？？？("))
			{
				facename = facename.MultipleReplace(string.Empty, "？？？(", ")");
			}else if(facename.Contains("無("))
			{
				facename = facename.MultipleReplace(string.Empty, "無(", ")");
			}
			// For a facename of A the sprite name becomes 顔(A), and MakePixelPerfect then resizes
			// the widget to that sprite.
			character.spriteName = "顔(" + facename + ")";
			character.MakePixelPerfect();
		}

		// "無(...)" plates hide the name plate, as a blank plate does.
		if(plate.Contains("無("))
		{
			// The portrait step above has already run, so a "無(...)" plate whose type is not Name
			// still shows a portrait while its name plate is reset.
			nameplate.Init();
			return;
		}
		if(plate.Contains("？？？(")) plate = "？？？";
		nameplate.IsActive = true;
		nameplate.NameLabel = plate;
		nameplate.PlateColor(false);
	}
}
