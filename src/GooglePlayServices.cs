/*
 * Wraps the Google Play Games plugin behind Unity's Social API. On the first Start of an app run,
 * it configures and activates Play Games, sets the default leaderboard and starts sign-in. It then
 * offers score reporting, loading the player's own best score, achievement progress, the built-in
 * leaderboard and achievement screens, and sign-out. Sign-in success and sign-out are relayed
 * through onSignIn and onSignOut; report results only reach the debug log.
 */
using UnityEngine;
using System;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;

public class GooglePlayServices : MonoBehaviour {

    public string HighScoreIDAndroid = "YOUR_ANDROID_LEADERBOARD_ID";
    public string HighScoreIDIos = "YOUR_IOS_LEADERBOARD_ID";
    string HighScoreID;

    public string[] AchievementsIDAndroid;
    public string[] AchievementsIDIos;
    string[] AchievementsID;

    public UnityEvent onSignIn;
    public UnityEvent onSignOut;

    /// <summary>
    /// Static so initialization and automatic sign-in run once per app run even when scene loads
    /// create this component again.
    /// </summary>
    static bool firstStart = true;

    // Use this for initialization
    void Start() {
        // The Android IDs are used whatever the platform; the iOS fields are not read in this
        // class.
        HighScoreID = HighScoreIDAndroid;
        AchievementsID = AchievementsIDAndroid;

        if (firstStart) {
            // GooglePlayInit must run first, because Activate makes Social.Active the
            // PlayGamesPlatform that the next line casts to.
            GooglePlayInit();
            (Social.Active as GooglePlayGames.PlayGamesPlatform).SetDefaultLeaderboardForUI(HighScoreID);
            Authenticate();
            firstStart = false;
        }
    }

    void GooglePlayInit() {
        GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder().Build();
        GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        // Activate the Google Play Games platform
        GooglePlayGames.PlayGamesPlatform.Activate();
    }

    public void Authenticate() {
        // authenticate user:
        if (!Social.localUser.authenticated) {
            // onSignIn fires only on success; a failed sign-in just logs, and nothing happens when
            // the user is already signed in.
            Social.localUser.Authenticate((bool success) => {
                if (success) {
                    onSignIn.Invoke();
                    Debug.Log("Authenticate complete");
                } else {
                    Debug.Log("Authenticate failed");
                }
            });
        }
    }

    public static bool authenticated() {
        return Social.localUser.authenticated;
    }

    public void ReportScore(int score) {
        // high score:
        Social.ReportScore(score, HighScoreID, (bool success) => {
            if (success) {
                Debug.Log("ReportScore complete");
            } else {
                Debug.Log("ReportScore failed");
            }
        });
    }

    public void GetHighScore(Action<int> onLoaded) {
        // hs stays 0 when loading fails, so callers see 0 both for a failure and for a player with
        // no score; onLoaded receives the value inside the LoadScores callback.
        int hs = 0;
        // high score:
        string[] users = new string[] { Social.localUser.id };
        ILeaderboard highScoresBoard = Social.CreateLeaderboard();
        highScoresBoard.id = HighScoreID;
        highScoresBoard.SetUserFilter(users);
        highScoresBoard.LoadScores((success) => {
            if (success) {
                hs = (int)highScoresBoard.localUserScore.value;
            }
            onLoaded(hs);
        });
    }

    public void CompliteAchievement(int n) {
        ReportAchievement(n, 100);
    }

    public void ReportAchievement(int n, double progress) {
        // Valid indexes run from 0 to Length - 1, so with three IDs only 0, 1 and 2 are reported.
        if (AchievementsID.Length > n && n> -1) {
            ReportAchievement(AchievementsID[n], progress);
        } else {
            Debug.Log("Wrong achievement #");
        }
    }

    public void ReportAchievement(string id, double progress) {
        // Progress above 100 is clamped to 100; values below zero are passed on unchanged.
        if (progress > 100) {
            progress = 100;
        }

        Social.ReportProgress(id, progress, (bool success) => {
            if (success) {
                Debug.Log("ReportAchievement complete");
            } else {
                Debug.Log("ReportAchievement failed");
            }
        });
    }

    /// <summary>
    /// When not signed in, the click starts sign-in instead, and the screen is not opened
    /// afterwards, so a second click is needed.
    /// </summary>
    public void ShowAchievements() {
        if (Social.localUser.authenticated) {
            Social.ShowAchievementsUI();
        } else {
            Authenticate();
        }
    }

    public void ShowLeaderboard() {
        if (Social.localUser.authenticated) {
            Social.ShowLeaderboardUI();
        } else {
            Authenticate();
        }
    }

    /// <summary>
    /// Signs out through the plugin instance, then fires onSignOut right after the call.
    /// </summary>
    public void SingOut() {
        GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
        
        onSignOut.Invoke();
    }
}
