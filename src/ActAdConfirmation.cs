/*
 * Shows a confirmation panel anchored to the UI manager. OnYes and OnClose play a select sound;
 * OnClose also notifies the game manager and hides the panel. The isopenurl flag links them.
 */
using UnityEngine;

public class ActAdConfirmation : MonoBehaviour {
	[SerializeField]
	UI2DSprite bg;

	private BaseGameManager manager;

	/// <summary>
	/// Once OnYes runs, both buttons are ignored until the panel is hidden through IsActive.
	/// </summary>
	bool isopenurl = false;

	void Start() {
		manager = Singleton<BaseGameManager>.Instance;
	}
    public bool IsActive
    {
        get {
            return this.gameObject.activeSelf;
        }
        set {
            // Hiding the panel clears isopenurl, so the buttons respond again the next time it is
            // shown.
            if (!value) {
                isopenurl = false;
            }
            this.gameObject.SetActive(value);
        }
    }

	public void Init() {
		if (Singleton<UIManager>.Instance != null) {
			// Stretches the background to the UI manager's object with zero offsets on every side.
			bg.SetAnchor(Singleton<UIManager>.Instance.gameObject, 0, 0, 0, 0);
		}
	}

	public void OnYes() {
		if (isopenurl) {
			return;
		}
		isopenurl = true;
		AudioObject audio = AudioController.Play("アイテム選択");
        CoroutineCommon.CallWaitForSeconds(audio.clipLength, () => {
            return;
        });
    }

	public void OnClose() {
		if (isopenurl) {
			return;
		}
		AudioController.Play("アイテム選択");
		if (manager != null) {
			manager.EscapeIconClose();
		}
        this.IsActive = false;
	}
}
