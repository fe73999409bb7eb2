/*
 * Drives a full-screen cover through the static Alpha value, which fades between 0 and 1. A runner
 * component is created on first use, survives scene loads and hosts the coroutines. Each Trans
 * overload sets IsActive and then starts one of two sequences. One fades out, loads a scene, waits
 * a frame and then for as long as IsFadeLock is set, and fades back in. The other fades out, runs
 * an action, waits and fades in. Both clear IsActive at the end, and destroying the runner resets
 * the flags and Alpha.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// シーン切り替えの全画面フェード
/// </summary>
public class CameraFade : MonoBehaviour
{
    #region static
    private static CameraFade runner;

    /// <summary>フェード中</summary>
    public static bool IsActive { get; private set; }

    /// <summary>読み込み先のシーンが外すまで画面を覆ったままにする</summary>
    public static bool IsFadeLock { get; set; }

    /// <summary>読み込み中の文字を出すか</summary>
    public static bool IsLoadingTextShow { get; set; }

    /// <summary>フェード用カメラが有効か</summary>
    public static bool IsCameraActive { get; private set; }

    /// <summary>覆いの濃さ（0:透明 1:真っ黒）</summary>
    public static float Alpha { get; private set; }

    /// <summary>
    /// フェード用カメラの有効切替
    /// </summary>
    public static void SetCameraActive(bool active)
    {
        IsCameraActive = active;
    }

    /// <summary>
    /// フェードアウトしてシーンを読み込み、ロックが外れたらフェードイン
    /// </summary>
    public static Coroutine Trans(float time, string scenename)
    {
        // Uses one duration for both halves: Trans(0.5f, "Stage01") fades out over 0.5 s and back
        // in over 0.5 s.
        return Trans(time, time, scenename);
    }

    /// <summary>
    /// フェードアウト時間とフェードイン時間を分けたシーン切り替え
    /// </summary>
    public static Coroutine Trans(float fadeout, float fadein, string scenename)
    {
        var fade = Runner;
        // Set before the coroutine starts, so a caller that checks IsActive, such as
        // FadeManager.LoadLevel, sees the fade as running at once.
        IsActive = true;
        return fade.StartCoroutine(fade.ITrans(fadeout, fadein, scenename));
    }

    /// <summary>
    /// フェードアウトしてactionを実行し、wait秒後にフェードイン
    /// </summary>
    public static Coroutine Trans(float time, float wait, Action action)
    {
        var fade = Runner;
        IsActive = true;
        return fade.StartCoroutine(fade.ITrans(time, wait, action));
    }

    private static CameraFade Runner
    {
        get
        {
            // Lives on an object of its own that outlives scene loads, as the fade spans them.
            if (runner == null)
            {
                var obj = new GameObject("CameraFade");
                DontDestroyOnLoad(obj);
                runner = obj.AddComponent<CameraFade>();
            }
            return runner;
        }
    }
    #endregion

    /// <summary>
    /// フェードの持ち主が消えたら覆いも消える
    /// </summary>
    private void OnDestroy()
    {
        // Without this reset, a destroyed runner would leave IsActive true and the cover at full
        // Alpha, and callers that check IsActive would refuse any new fade.
        IsActive = false;
        IsFadeLock = false;
        Alpha = 0f;
    }

    #region coroutine
    private IEnumerator ITrans(float fadeout, float fadein, string scenename)
    {
        yield return IFade(1f, fadeout);
        SceneManager.LoadScene(scenename);
        // The incoming scene releases the lock in its Start once it is ready.
        yield return null;
        // The one-frame yield lets the new scene come up before the lock is tested; if IsFadeLock
        // is already false, the fade-in starts right away.
        yield return new WaitWhile(() => IsFadeLock);
        yield return IFade(0f, fadein);
        IsActive = false;
    }

    private IEnumerator ITrans(float time, float wait, Action action)
    {
        yield return IFade(1f, time);
        // The action runs while the cover is fully opaque, so the changes it makes are hidden
        // until the fade-in.
        action();
        yield return new WaitForSeconds(wait);
        yield return IFade(0f, time);
        IsActive = false;
    }

    private IEnumerator IFade(float to, float time)
    {
        // Starts from the current Alpha rather than a fixed 0 or 1, so a fade that begins partway
        // continues from where the cover is.
        return ILerp(Alpha, to, time, a => Alpha = a);
    }

    /// <summary>
    /// fromからtoへtime秒かけて値を変える
    /// </summary>
    public static IEnumerator ILerp(float from, float to, float time, Action<float> set)
    {
        // t grows by each frame's time, so the number of steps depends on frame rate: with time 1
        // and 0.25 s frames, 0, 0.25, 0.5 and 0.75 are set, then set(to) lands exactly on to. A
        // time of 0 or less skips the loop.
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            set(Mathf.Lerp(from, to, t / time));
            // Suspends the coroutine until a later frame, so each step is shown for at least one
            // frame.
            yield return new WaitForSeconds(0f);
        }
        set(to);
    }
    #endregion
}
