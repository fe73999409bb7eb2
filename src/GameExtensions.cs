/*
 * Small extension helpers: a chained string replace, a shortcut that toggles a component's
 * GameObject, alpha and colour setters for sprites and UI widgets, and switches for a Collider2D
 * on the same object.
 */
using UnityEngine;

/// <summary>
/// 拡張メソッド
/// </summary>
public static class GameExtensions
{
    /// <summary>
    /// oldvaluesをすべてnewvalueに置き換える
    /// </summary>
    public static string MultipleReplace(this string self, string newvalue, params string[] oldvalues)
    {
        // Each old value is replaced in the result of the previous replacement. With no old
        // values, the input comes back unchanged. For example, "a-b_c".MultipleReplace(" ", "-",
        // "_") gives "a b c".
        foreach (var old in oldvalues) self = self.Replace(old, newvalue);
        return self;
    }

    /// <summary>
    /// GameObjectの表示切替
    /// </summary>
    public static void SetActive(this Component self, bool active)
    {
        self.gameObject.SetActive(active);
    }

    /// <summary>
    /// アルファ値だけ変える
    /// </summary>
    public static void SetColor(this SpriteRenderer self, float alpha)
    {
        // Color is a struct, so it is copied out, changed and written back; assigning to
        // self.color.a directly would not compile.
        var color = self.color;
        color.a = alpha;
        self.color = color;
    }

    /// <summary>
    /// アルファ値だけ変える
    /// </summary>
    public static void SetColor(this UIWidget self, float alpha)
    {
        self.alpha = alpha;
    }

    /// <summary>
    /// 色を変える
    /// </summary>
    public static void SetColor(this UIWidget self, Color color)
    {
        self.color = color;
    }

    /// <summary>
    /// コライダーを有効にする
    /// </summary>
    public static void ColliderOn(this Component self)
    {
        // Does nothing when the object has no Collider2D.
        var coll = self.GetComponent<Collider2D>();
        if (coll != null) coll.enabled = true;
    }

    /// <summary>
    /// コライダーを無効にする
    /// </summary>
    public static void ColliderOff(this Component self)
    {
        var coll = self.GetComponent<Collider2D>();
        if (coll != null) coll.enabled = false;
    }
}
