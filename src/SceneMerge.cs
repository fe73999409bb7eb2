/*
 * Keeps a list of scene names read from the game settings, and derives stage numbers from names of
 * the form "Stage" plus two digits. SceneInit fills the list, or Cache does on first use. The list
 * is then used to find the next stage and to count stages.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// シーン一覧とシーンIDの管理（一覧はGameSettingのSceneListから作る）
/// </summary>
public static class SceneMerge
{
	#region Field

	/// <summary>ステージシーン名の頭（"Stage01"のように2桁の番号が続く）</summary>
	private const string stagehead = "Stage";

	/// <summary>次のステージがないときの名前</summary>
	private const string none = "None";

	private static List<string> scenelist = new List<string>();

	#endregion

	#region PublicMethod

	/// <summary>
	/// シーン一覧の作成
	/// </summary>
	public static void SceneInit()
	{
		GameDataExtension.LoadSetting();
		scenelist.Clear();
		// Without settings data the list stays empty, so Cache tries to load it again on its next
		// call.
		if(GameDataExtension.Data != null) scenelist.AddRange(GameDataExtension.Data.SceneList);
	}

	/// <summary>
	/// アクティブなシーンのID（StageNNはNN、ステージ以外は0）
	/// </summary>
	public static int GetActiveSceneID()
	{
		return SceneID(GetActiveSceneName());
	}

	/// <summary>
	/// アクティブなシーン名
	/// </summary>
	public static string GetActiveSceneName()
	{
		return SceneManager.GetActiveScene().name;
	}

	/// <summary>
	/// 次のステージのシーン名（最後のステージの次は"None"）
	/// </summary>
	public static string NextStageSceneName()
	{
		Cache();
		// In Stage03 this looks for "Stage04". Outside a stage the ID is 0, so it looks for
		// "Stage01".
		string next = StageSceneName(GetActiveSceneID() + 1);
		return scenelist.Contains(next) ? next : none;
	}

	/// <summary>
	/// ステージシーン数+1（StageSelectは2からこの値未満までステージを並べる）
	/// </summary>
	public static int StageSceneCount()
	{
		Cache();
		int count = 0;
		scenelist.ForEach(name =>
		{
			// Names with ID 0, meaning non-stage scenes and unparseable suffixes, are not counted;
			// three stage scenes give a result of 4.
			if(SceneID(name) > 0) count++;
		});
		return count + 1;
	}

	#endregion

	#region PrivateMethod

	/// <summary>
	/// 一覧が空のときだけ作る（ステージから始めたときなど）
	/// </summary>
	private static void Cache()
	{
		if(scenelist.Count == 0) SceneInit();
	}

	/// <summary>
	/// シーン名からID（"Stage07"は7、それ以外は0）
	/// </summary>
	private static int SceneID(string scenename)
	{
		int id = 0;
		if(string.IsNullOrEmpty(scenename) || !scenename.StartsWith(stagehead)) return 0;
		// TryParse leaves id at 0 on failure, so "StageSelect" gives 0 while "Stage07" gives 7.
		int.TryParse(scenename.Substring(stagehead.Length), out id);
		return id;
	}

	private static string StageSceneName(int id)
	{
		// "d2" pads to two digits: 4 gives "Stage04" and 12 gives "Stage12".
		return stagehead + id.ToString("d2");
	}

	#endregion
}
