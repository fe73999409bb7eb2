/*
 * Sets up one stage button on the stage select screen from its GameObject name and saved
 * PlayerPrefs flags, and loads that stage when tapped. Init must run before IsCollider or OnScene,
 * since it caches the GameObject and stage number they use.
 */
using UnityEngine;
using System.Collections;

namespace StageSelect {
    public class SceneLabel : MonoBehaviour {
        [SerializeField]
        UILabel number_label;
        [SerializeField]
        UILabel clear_label;
        [SerializeField]
        UILabel collection_label;
        [SerializeField]
        GameObject grayfilter;
        [SerializeField]
        GameObject cleared;
        [SerializeField]
        GameObject collections;

        GameObject cache_gameobj;

        // ダブルタップを起こさせないフラグ
        bool istap = false;

        public int Number { get; private set; }

        public bool IsCollider {
            // A locked stage has its collider off and the gray filter shown. Without a Collider2D
            // neither changes and the getter reports false.
            get {
                return cache_gameobj.GetComponent<Collider2D>() != null ? cache_gameobj.GetComponent<Collider2D>().enabled : false;
            }
            set {
                if (cache_gameobj.GetComponent<Collider2D>() != null) {
                    cache_gameobj.GetComponent<Collider2D>().enabled = value;
                    grayfilter.SetActive(!value);
                }
            }
        }

        public void Init() {
            cache_gameobj = gameObject;
            int number = 0;

            // The number comes from the object name, for example "Stage07" gives 7. A name that
            // does not parse leaves 0, which OnScene ignores.
            string text = cache_gameobj.name.Replace("Stage", string.Empty);
            int.TryParse(text, out number);
            Number = number;
            
            number_label.text = "st" + Number.ToString();
            clear_label.text = "st" + Number.ToString();
            collection_label.text = "st" + Number.ToString();
           
            string unlocktag = PublicMethod.StringBuild("ステージ", Number, "_解放");
            bool isopen = PlayerPrefs.GetInt(unlocktag, 0) == 1;
            IsCollider = isopen;
            
            string cleartag = PublicMethod.StringBuild("ステージ", Number, "_クリア");
            bool isclear = PlayerPrefs.GetInt(cleartag, 0) == 1;
            cleared.SetActive(isclear);

			// Every fifth unlocked stage shows the collections marker while its collection flag is
			// still 0.
			if (isopen && Number % 5 == 0) {
				string collectiontag = PublicMethod.StringBuild ("コレクション_", Number);
				bool iscollection = PlayerPrefs.GetInt (collectiontag, 0) == 0;
				collections.SetActive (iscollection);
			}

            Debug.Log("releasetag---->" + unlocktag + "/" + isopen.ToString());
            Debug.Log("cleartag---->" + cleartag + "/" + isclear.ToString());

            // Unlocked stages keep their colors; locked ones are tinted gray on whichever sprite
            // component they have.
            if (isopen) {
                return;
            }

            UISprite sprite = cache_gameobj.GetComponent<UISprite>();
            UI2DSprite sprite2d = cache_gameobj.GetComponent<UI2DSprite>();
            if (sprite != null) {
                sprite.SetColor(Color.gray);
            }
            else if (sprite2d != null) {
                sprite2d.SetColor(Color.gray);
            }
        }

        public void OnScene() {
            if (Number < 1) {
                return;
            }
			if (!CameraFade.IsActive && !istap) {
				istap = true;
				// Pads the number to two digits, so 7 gives "Stage07".
				string scenename = PublicMethod.StringBuild("Stage", Number.ToString("d2"));
				StartCoroutine(ISceneChange(scenename));
			}
        }
        IEnumerator ISceneChange(string scenename = "") {
            if (CameraFade.IsActive) {
                yield break;
            }
            AudioObject audio = AudioController.Play("アイテム選択");
            // Waits for the select sound to finish before locking the fade and changing scene.
            yield return new WaitForSeconds(audio.clipLength);
            CameraFade.IsFadeLock = true;
            yield return CameraFade.Trans(0.5F, scenename);
        }
    }
}
