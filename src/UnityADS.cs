/*
 * Shows the "rewardedVideo" placement through Unity Ads and relays the outcome to UnityEvents set
 * in the inspector; the instance that woke last is exposed in the static instance field.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;

public class UnityADS : MonoBehaviour {

    public static UnityADS instance;

    [SerializeField]
	public UnityEvent onFinished;
	[SerializeField]
	public UnityEvent onSkipped;
	[SerializeField]
	public UnityEvent onFailed;

    private void Awake()
    {
        instance = this;
    }

    public bool rewardedVideoReady
    {
        get { return Advertisement.IsReady("rewardedVideo"); }
    }

    public void ShowRewardedAd()
    {
        // When the ad is not ready, nothing is shown and no event fires.
        if (rewardedVideoReady)
        {
            var options = new ShowOptions { resultCallback = HandleShowResult};
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        // A result other than these three is ignored.
        switch (result)
        {
            case ShowResult.Finished:
                onFinished.Invoke();
                
                break;
            case ShowResult.Skipped:
                onSkipped.Invoke();
                break;
            case ShowResult.Failed:
                onFailed.Invoke();
                break;
        }
    }

}
