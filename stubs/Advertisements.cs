// Stand-in for Unity Ads: a rewarded video is always ready and reports that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId) { return true; }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Ads: video " + placementId + " shown");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
