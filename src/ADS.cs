/*
 * Bridges the shared GoogleAds singleton to UnityEvents in this scene. It counts finished games
 * toward an interstitial and fires onNoADS at start when ads are switched off. While this
 * component is enabled, it relays the singleton's interstitial-closed event. Every call is skipped
 * when no GoogleAds instance exists.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ADS : MonoBehaviour {
    [SerializeField]
    public UnityEvent onInterstitialClosed;
    [SerializeField]
    public UnityEvent onNoADS;

    public void GameEnded() {
        if (GoogleAds.instance) {
            GoogleAds.instance.countForInterstitialAd++;
        }
    }

    private void Start() {
        if (GoogleAds.instance && !GoogleAds.instance.ads) {
            onNoADS.Invoke();
        }
    }

    private void OnEnable() {
        if (GoogleAds.instance) {
            GoogleAds.instance.onInterstitialClosed.AddListener(InterstitialClosed);
        }
    }

    private void OnDisable() {
        if (GoogleAds.instance) {
            GoogleAds.instance.onInterstitialClosed.RemoveListener(InterstitialClosed);
        }
    }

    void InterstitialClosed() {
        onInterstitialClosed.Invoke();
    }
}
