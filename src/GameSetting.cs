/*
 * Holds the game's text tables as a ScriptableObject: one TextData list for common text and one
 * for stage text, each holding one Data entry per text asset. On enable, both lists are cleared
 * and refilled through GameDataExtension from Resources. Each Data parses key=value lines; each
 * value is split into Content lines on + and each Line into five comma fields. GetText picks an
 * entry by scene or stage index and falls back to the last entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameSetting : ScriptableObject
{
    [SerializeField]
    private TextData commontext;

    [SerializeField]
    private TextData stagetext;

    [SerializeField]
    private List<string> scenelist = new List<string>();

    public List<string> SceneList { get { return scenelist; } }

    public TextData CommonText { get { return commontext; } }
    public TextData StageText { get { return stagetext; } }

    private void OnEnable()
    {
        Init();
    }

    [ContextMenu("Init")]
    private void Init()
    {
        SceneNameEntry();
        CommonText.Init();
        StageText.Init();
        // These calls write through GameDataExtension.Data, so they fill this asset's lists only
        // when that static property refers to this instance.
        GameDataExtension.LoadResourceStageText("Text/Stage");
        GameDataExtension.LoadResourceCommonText("Text/Common");
    }

    private void SceneNameEntry()
    {
    }
}

[Serializable]
public class TextData
{
    [SerializeField]
    private List<Data> data = new List<Data>();

    public List<Data> GetData { get { return data; } }

    public void Init()
    {
        data.Clear();
    }

    public void WriteData(string d_data)
    {
        data.Add(new Data(d_data));
    }

    public List<Data.Content.Line> GetText(string key)
    {
        List<Data.Content.Line> text = null;
        try
        {
            // Entries are indexed by the active scene ID less one; for example, scene ID 3 reads
            // data[2].
            int id = SceneMerge.GetActiveSceneID() - 1;
            Debug.Log("id---------->" + id);
            text = data[id].Text[key].LineData;
        }
        catch(Exception e)
        {
            // Any failure, whether an out-of-range index or a missing key, falls back to the last
            // entry. If the key is missing there too, that exception is not caught.
            text = data[data.Count - 1].Text[key].LineData;
            string m = PublicMethod.StringBuild("GetText key--->", key, "\n", e.Message);
            Debug.LogWarning(m);
        }
        return text;
    }

    /// <summary>
    /// Same lookup and fallback as the overload above, but indexed directly by stagenum with no
    /// offset.
    /// </summary>
    public List<Data.Content.Line> GetText(int stagenum,string key)
    {
        List<Data.Content.Line> text = null;
        try
        {
            text = data[stagenum].Text[key].LineData;
        }
        catch (Exception e)
        {
            text = data[data.Count - 1].Text[key].LineData;
            string m = PublicMethod.StringBuild("GetText key--->", key, "\n",e.Message);
            Debug.LogWarning(m);
        }
        return text;
    }

    public class Data
    {
        public Data(string d_data)
        {
            string[] splits = d_data.Split('\n');
            for (int i = 0; i < splits.Length; i++)
            {
                // A line containing // anywhere is skipped as a comment, so text holding // cannot
                // be stored.
                if (splits[i].Length == 0 || splits[i].Contains("//")) continue;

                var dic = splits[i].Split('=');
                if (dic.Length < 2) continue;

                // Only the part before the first = is the key, and only the part between the first
                // and second = is the value; anything after a second = is dropped. For a duplicate
                // key, the first line wins.
                string key = dic[0];
                Content content = new Content(dic[1]);

                if (!text.ContainsKey(key))
                {
                    text.Add(key, content);
                }
            }
        }

        public bool check;
        private Dictionary<string, Content> text = new Dictionary<string, Content>();
        public Dictionary<string, Content> Text { get { return text; } }

        /// <summary>
		///	会話用の文章データのクラス 
		/// </summary>
		public class Content
        {
            public Content(string value)
            {
                string[] splits = value.Split('+');

                for (int k = 0; k < splits.Length; k++)
                {
                    string[] linesplit = splits[k].Split(',');
                    // Segments with fewer than five fields are skipped, and fields after the fifth
                    // are ignored, so the text field cannot hold a comma. For example,
                    // A,smile,有,左,hi;;there gives a Line with PlateType.Have, PointType.Left, and
                    // hi and there on two lines.
                    if (linesplit.Length < 5) continue;

                    string platename = linesplit[0];
                    string face = linesplit[1];
                    string platetype = linesplit[2];
                    string pointtype = linesplit[3];
                    string text = linesplit[4].Replace(";;", "\n");

                    //追加
                    linedata_list.Add(new Line(platename, face,platetype,pointtype, text));
                }
            }

            public bool check;
            private List<Line> linedata_list = new List<Line>();
            public List<Line> LineData { get { return linedata_list; } }

            public class Line
            {
                public Line(string _platename, string _face,string  _platetype, string _pointtype, string _text)
                {
                    platename = _platename;
                    face = _face;
                    // Only the exact strings 有 and 左 select Have and Left; any other value gives
                    // NotHave or Right.
                    platetype =(_platetype == "有")? TextPlate.PlateType.Have : TextPlate.PlateType.NotHave;
                    pointtype = (_pointtype == "左") ? TextPlate.PointType.Left : TextPlate.PointType.Right;
                    text = _text;
                }

                public string platename { get; private set; }
                public string face { get; private set; }
                public TextPlate.PointType pointtype { get; private set; }
                public TextPlate.PlateType platetype { get; private set; }
                public string text { get; private set; }

                /// <summary>
                /// The constructor does not set these callbacks, so they start null.
                /// </summary>
                public System.Func<System.Collections.IEnumerator> ClickEvent { get; set; }
                public System.Action LinestartAction { get; set; }
                public System.Action LineendAction { get; set; }
                public System.Func<System.Collections.IEnumerator> LineendCoroutine { get; set; }
                public bool IsLine { get; set; }
                public System.Action ClickActionEvent { get; set; }
            }

            public enum SoundType
            {
                BGM,
                SE,
            }
        }
    }

    public enum DataType
    {
        Common,
        Stage,
    }
}
