/*
 * Builds the stage select grid at start by cloning the first stage button once for each further
 * stage. It then clears the fade lock left by the previous scene's transition and waits for the
 * fade to end. OnTitle returns to the title scene, ignoring taps during a fade or after one was
 * accepted.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace StageSelect {
    public class StageSelect : MonoBehaviour {
        [SerializeField]
        Transform stage;
        [SerializeField]
        SceneLabel stage01;

        UIGrid button_grid;

        List<SceneLabel> stagelist = new List<SceneLabel>();

        // ダブルタップを起こさせないフラグ
        bool istap = false;

        void Awake() {
            button_grid = stage.GetComponent<UIGrid>();
        }

        IEnumerator Start() {
            Init();
            CameraFade.IsFadeLock = false;
            yield return new WaitWhile(() => CameraFade.IsActive);
        }

        void Init() {
            SceneMerge.SceneInit();
            // Stage 1 is unlocked on first run so at least one button opens.
            if (!PlayerPrefs.HasKey("ステージ1_解放")) {
                PlayerPrefs.SetInt("ステージ1_解放", 1);
            }
            stage01.Init();
            stagelist.Add(stage01);
            // Starts from 2 because stage01 is the template already placed in the grid. Each cell
            // reads its stage's saved unlock and clear.
            for (int i = 2; i < SceneMerge.StageSceneCount(); i++) {
                SceneLabel label = NGUITools.AddChild(stage.gameObject, stage01.gameObject).GetComponent<SceneLabel>();
                // The name must be set before Init, which reads the stage number from it; for
                // example i = 9 gives "Stage09".
                label.name = PublicMethod.StringBuild("Stage", i.ToString("d2"));
                label.Init();
                if (!stagelist.Contains(label)) {
                    stagelist.Add(label);
                }
            }
            // Lays out the grid once, after every clone has been added.
            button_grid.Reposition();
        }

        public void OnTitle() {
            // フェード中とフラグチェック
            if (CameraFade.IsActive || istap) {
                return;
            }
            istap = true;

            // タイトルに戻る
            StartCoroutine(ISceneChange("Title"));
        }

        IEnumerator ISceneChange(string scenename = "") {
            if (!CameraFade.IsActive) {
                AudioObject audio = AudioController.Play("アイテム選択");
                yield return new WaitForSeconds(audio.clipLength);
                CameraFade.IsFadeLock = true;
                yield return CameraFade.Trans(0.5F, scenename);
            }
            yield return null;
        }
    }
}
