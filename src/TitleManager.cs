/*
 * Runs the title screen. On start it fades in unless a previous scene left the fade locked, then
 * either loads the package web view or shows ad banners, and plays the title music. The start and
 * select buttons share istap, so only one scene change is accepted.
 */
using UnityEngine;
using System.Collections;

public class TitleManager : MonoBehaviour {

    [SerializeField]
    ActPackage actpackage;
    [SerializeField]
    GameObject webview;
    [SerializeField]
    AdEscapeBaner escape;
    [SerializeField]
    GameObject title_body;
    [SerializeField]
    GameObject otherButton;

    // ダブルタップを起こさせないフラグ
    bool istap = false;

    IEnumerator Start () {
        bool ispackage = actpackage.EnableDisplay();
        CameraFade.SetCameraActive(true);
        CameraFade.IsLoadingTextShow = false;
        // When another scene set the fade lock before its transition, this fade-in is skipped; the
        // lock is cleared either way.
        if (!CameraFade.IsFadeLock) {
            yield return CameraFade.Trans(0.1f, 0f, () => { });
        }
        CameraFade.IsLoadingTextShow = true;
        CameraFade.IsFadeLock = false;
        yield return new WaitWhile(() => CameraFade.IsActive);
        // The package view and the banners are exclusive at start; the escape banner is shown only
        // once the package is closed.
        if (ispackage) {
            actpackage.LoadUniWebView();
        }
        else if (Singleton<AdManager>.Instance != null) {
            Singleton<AdManager>.Instance.BannerShow("上段バナー");
            Singleton<AdManager>.Instance.BannerShow("下段バナー");
        }
        AudioController.PlayMusic("タイトル");
        yield return null;
    }

    public void OnActPackageClose() {
        AudioController.Play("アイテム選択");
        actpackage.Close();
        webview.SetActive(false);
        escape.Show();
    }

    public void OnStart() {
        if (istap) return;
        istap = true;
        StartCoroutine(ISceneChange("Opening"));
    }

    public void OnSelect() {
        if (istap) return;
        istap = true;
        StartCoroutine(ISceneChange("StageSelect"));
    }

    public void OnCollection()
    {
        // Resets the saved collection flag to 0 and hides the escape banner.
        PlayerPrefs.SetInt("コレクション追加", 0);
        escape.Hide();
    }

    public void OnReview() {
        Application.OpenURL(PlayerPrefs.GetString("reviewurl"));
    }

    /// <summary>
    /// A tap during a fade changes nothing and frees the buttons again.
    /// </summary>
    IEnumerator ISceneChange(string scenename = "") {
        if (CameraFade.IsActive) {
            istap = false;
            yield break;
        }
        escape.Hide();
        // Locks the fade before the transition; the title and stage select Start methods clear the
        // lock.
        CameraFade.IsFadeLock = true;
        yield return CameraFade.Trans(0.5F, scenename);
    }

}
