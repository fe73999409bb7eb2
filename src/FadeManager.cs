using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// シーン内のフェード
/// </summary>
public class FadeManager : Singleton<FadeManager>
{
    /// <summary>覆いの色</summary>
    public Color FadeColor { get; private set; }

    /// <summary>覆いの濃さ（0:透明 1:不透明）</summary>
    public float Alpha { get; private set; }

    /// <summary>
    /// フェードしてシーンを読み込む
    /// </summary>
    public void LoadLevel(string scenename, float fadeout, float fadein)
    {
        // No lock: the scenes loaded this way (stages, endings) fade in without releasing one.
        if (CameraFade.IsActive) return;
        CameraFade.Trans(fadeout, fadein, scenename);
    }

    /// <summary>
    /// colorで覆ってactionを実行し、元に戻す（全体でwait秒）
    /// </summary>
    public IEnumerator TransFade(float wait, Action action, Color color)
    {
        FadeColor = color;
        yield return IFade(1f, wait / 2f);
        action();
        yield return IFade(0f, wait / 2f);
    }

    private IEnumerator IFade(float to, float time)
    {
        return CameraFade.ILerp(Alpha, to, time, a => Alpha = a);
    }
}
