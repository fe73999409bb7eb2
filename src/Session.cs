/*
 * Holds boolean flags by string key in a static dictionary kept in memory for the life of the
 * process. AllDelete is the only call here that removes them.
 */
using System.Collections.Generic;

/// <summary>
/// 今回のプレイ中だけのフラグ（メモリのみ、シーンをまたいで残る）
/// </summary>
public static class Session
{
    #region PrivateField
    private static Dictionary<string, bool> flags = new Dictionary<string, bool>();
    #endregion

    #region PublicMethod
    /// <summary>
    /// フラグ取得（無い時はdefaultvalue）
    /// </summary>
    public static bool GetBoolean(string key, bool defaultvalue = false)
    {
        bool value;
        // An unknown key returns defaultvalue without being added.
        return flags.TryGetValue(key, out value) ? value : defaultvalue;
    }

    /// <summary>
    /// フラグ設定
    /// </summary>
    public static void SetBoolean(string key, bool value)
    {
        // The indexer adds a new key or overwrites an existing one, so setting a key twice keeps
        // the last value.
        flags[key] = value;
    }

    /// <summary>
    /// 全フラグ削除
    /// </summary>
    public static void AllDelete()
    {
        flags.Clear();
    }
    #endregion
}
