using UnityEngine;
using UnityEngine.Events;
using GoogleMobileAds.Api;

public class GoogleAds : MonoBehaviour {

    public static GoogleAds instance;

    public string interstitialID;
    public int gamesForInterstitialAd = 3;

    [HideInInspector]
    public bool ads = true;
    [HideInInspector]
    public UnityEvent onInterstitialClosed;

    int gamesCount;
    InterstitialAd interstitial;

    void Awake() {
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(gameObject);
            RequestInterstitial();
        } else {
            Destroy(gameObject);
        }
    }

    public int countForInterstitialAd {
        get { return gamesCount; }
        set {
            gamesCount = value;
            if (gamesCount >= gamesForInterstitialAd && ads && interstitial.IsLoaded()) {
                gamesCount = 0;
                interstitial.Show();
            }
        }
    }

    void RequestInterstitial() {
        interstitial = new InterstitialAd(interstitialID);
        interstitial.OnAdClosed += (sender, args) => {
            onInterstitialClosed.Invoke();
            RequestInterstitial();
        };
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }
}
