/*
 * Static helpers that join values into one string and percent-encode text with
 * Uri.EscapeDataString.
 */
using System;
using System.Text;

/// <summary>
/// 共通の便利メソッド
/// </summary>
public static class PublicMethod
{
    /// <summary>
    /// 引数をつなげた文字列
    /// </summary>
    public static string StringBuild(params object[] values)
    {
        var builder = new StringBuilder();
        // Values go through StringBuilder.Append(object), so nulls add nothing; StringBuild("A",
        // 1, "B") gives "A1B".
        foreach (var value in values) builder.Append(value);
        return builder.ToString();
    }

    /// <summary>
    /// URL用にエスケープした文字列
    /// </summary>
    public static string MyEscapeURL(string url)
    {
        return Uri.EscapeDataString(url);
    }
}
