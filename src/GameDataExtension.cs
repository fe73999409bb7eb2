/*
 * Keeps a static GameSetting loaded from Resources and can also fill a static XmlDocument from a
 * remote params address. LoadSetting loads the asset at most once, and the LoadResource methods
 * call it before writing text assets into its StageText or CommonText lists. LoadXML loads a
 * different resource path, then reads the XML and calls SetGameData. The private parse helpers
 * read the first node matching a path from that document.
 */
using System;
using UnityEngine;
using System.Xml;
using System.IO;
using System.Text;

/// <summary>
/// ゲームデータを格納する静的クラス
/// </summary>
public class GameDataExtension
{
    private static XmlDocument param = new XmlDocument();

    private static string path = @"http://params.example/fighter/params.php";

    /// <summary>データ</summary>
    public static GameSetting Data { get; private set; }

    /// <summary>読み込み済みフラグ </summary>
    public static bool IsLoad { get; private set; }

    /// <summary>
    /// XMLファイルを読み込んでデータセットする
    /// </summary>
    public static void LoadXML()
    {
        if (IsLoad == true) return;

        Data = Resources.Load<GameSetting>("Settings/GameSetting");
        Debug.Log(Data != null ? "GameSetting------->読み込み成功" : "GameSetting------->読み込み失敗");

        Debug.Log("param-------->" + param);

        try
        {
            // IsLoad is set before the read, so later calls return at once whether the read below
            // succeeds or fails.
            IsLoad = true;

            XmlReaderSettings settings = new XmlReaderSettings();
            // Because DTD processing is prohibited, a document with a DOCTYPE fails to load and
            // lands in the catch.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            using (XmlReader reader = XmlReader.Create(path, settings))
            {
                param.Load(reader);
            }

            // Runs only when the XML loaded and parsed; a read or parse failure skips it and is
            // logged from the catch below.
            SetGameData();

            StringBuilder builder = new StringBuilder();
            builder.Append(Path.GetFileName(path));
            builder.Append("------->読み込み成功");
            Debug.Log(builder.ToString());
        }
        catch (Exception e)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(e.Message);
            builder.Append(Path.GetFileName(path));
            builder.Append("------->読み込み失敗");
            Debug.LogError(builder.ToString());
        }
    }

    /// <summary>
    /// GameSettingを読み込み
    /// </summary>
    public static void LoadSetting()
    {
        // Returns early once either load method has set IsLoad. If Data is already assigned while
        // IsLoad is false, nothing is loaded and IsLoad stays false.
        if (IsLoad) return;
        //読み込んでいないときに実行
        if (Data == null)
        {
            Data = Resources.Load<GameSetting>("GameSetting");
            Debug.Log(Data != null ? "GameSetting------->読み込み成功" : "GameSetting------->読み込み失敗");
            IsLoad = true;
            return;
        }
    }

    /// <summary>
    /// リソース内にあるステージ用テキストを読み込む
    /// </summary>
    /// <param name="path">ファイルパス</param>
    public static void LoadResourceStageText(string path)
    {
        LoadSetting();
        // Each text asset found under the path becomes one Data entry, in the order LoadAll
        // returns them.
        TextAsset[] loadtxts = Resources.LoadAll<TextAsset>(path);
        for (int i = 0; i < loadtxts.Length; i++)
        {
            // A line that starts with + is joined onto the line before it, so one key's Content
            // can span several lines of the file; for example, k=a followed by a line +b becomes
            // k=a+b.
            string text = loadtxts[i].text.Replace("\n+", "+");
            Data.StageText.WriteData(text);
        }
    }

    /// <summary>
    /// リソース内にある共通用テキストを読み込む
    /// </summary>
    /// <param name="path">ファイルパス</param>
    public static void LoadResourceCommonText(string path)
    {
        LoadSetting();
        TextAsset[] loadtxts = Resources.LoadAll<TextAsset>(path);
        for (int i = 0; i < loadtxts.Length; i++)
        {
            string text = loadtxts[i].text.Replace("\n+", "+");
            Data.CommonText.WriteData(text);
        }
    }

    private static void SetGameData()
    {
    }

    private static void SetTapData()
    {
    }
    #region Common

    /// <summary>
    /// Concatenates the parts with no separator, so TagCreate("root/", "speed") gives "root/speed".
    /// </summary>
    private static string TagCreate(params string[] tags)
    {
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < tags.Length; i++)
        {
            builder.Append(tags[i]);
        }
        return builder.ToString();
    }

    private static decimal DecimalParse(string tag)
    {
        string parse = Replace(param.SelectNodes(tag)[0].InnerText);
        decimal value = 0m;
        // The result of TryParse is ignored, so text that does not parse yields 0.
        decimal.TryParse(parse, out value);
        return value;
    }

    private static float SingleParse(string tag)
    {
        string parse = Replace(param.SelectNodes(tag)[0].InnerText);
        float value = 0f;
        float.TryParse(parse, out value);
        return value;
    }

    private static int IntParse(string tag)
    {
        string parse = Replace(param.SelectNodes(tag)[0].InnerText);
        int value = 0;
        int.TryParse(parse, out value);
        return value;
    }

    private static string StringParse(string tag)
    {
        return Replace(param.SelectNodes(tag)[0].InnerText);
    }

    private static decimal[] DecimalParses(string tag)
    {
        // Takes the first matching node, strips whitespace, then splits on commas; for example, "
        // 1, 2,x" becomes "1,2,x" and then the values 1, 2 and 0.
        string[] parse = Replace(param.SelectNodes(tag)[0].InnerText).Split(',');
        decimal[] values = new decimal[parse.Length];
        for (int i = 0; i < parse.Length; i++)
        {
            decimal.TryParse(parse[i], out values[i]);
        }
        return values;
    }

    private static float[] SingleParses(string tag)
    {
        string[] parse = Replace(param.SelectNodes(tag)[0].InnerText).Split(',');
        float[] values = new float[parse.Length];
        for (int i = 0; i < parse.Length; i++)
        {
            float.TryParse(parse[i], out values[i]);
        }
        return values;
    }

    private static int[] IntParses(string tag)
    {
        string[] parse = Replace(param.SelectNodes(tag)[0].InnerText).Split(',');
        int[] values = new int[parse.Length];
        for (int i = 0; i < parse.Length; i++)
        {
            int.TryParse(parse[i], out values[i]);
        }
        return values;
    }

    private static string[] StringParses(string tag)
    {
        return Replace(param.SelectNodes(tag)[0].InnerText).Split(',');
    }

    private static string Replace(string text)
    {
        // Removes newlines, ASCII spaces, full-width spaces and tabs anywhere in the text,
        // including inside values.
        return text.Replace("\n", string.Empty).Replace(" ", string.Empty).Replace("　", string.Empty).Replace("\t", string.Empty);
    }
    #endregion
}
