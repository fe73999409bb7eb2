using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// どこからでも呼べるコルーチン
/// </summary>
public class CoroutineCommon : MonoBehaviour
{
    private static CoroutineCommon runner;

    /// <summary>
    /// seconds秒待ってからactionを実行
    /// </summary>
    public static Coroutine CallWaitForSeconds(float seconds, Action action)
    {
        // Runs on an object of its own that outlives scene loads, so callers need no coroutine.
        if (runner == null)
        {
            var obj = new GameObject("CoroutineCommon");
            DontDestroyOnLoad(obj);
            runner = obj.AddComponent<CoroutineCommon>();
        }
        return runner.StartCoroutine(IWait(seconds, action));
    }

    private static IEnumerator IWait(float seconds, Action action)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }
}
