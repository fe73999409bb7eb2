/*
 * Hides its own GameObject at start when ads are off.
 */
using UnityEngine;

public class AdEnableObject : MonoBehaviour {
    void Start() {
        if (!AdManager.IsAd) {
            gameObject.SetActive(false);
        }
    }
}
