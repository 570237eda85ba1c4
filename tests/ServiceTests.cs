/*
 * Exercises the platform service wrappers: Play Games sign-in and sign-out with their buttons and
 * events, high-score and achievement reporting as recorded in Local.achievements, analytics screen
 * logging, and screenshot sharing. Results are read from Local, PlayerPrefs and text captured by
 * Printed.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class ServiceTests : Game
{
    [Fact]
    public void PlayGamesSignsInReportsScoresAndAchievementsAndSignsOut()
    {
        // A SignOutButton that exists before sign-in is hidden by it. One added afterwards stays
        // active.
        SignOutButton before = Scenes.Add<SignOutButton>("SignOutBefore");
        GooglePlayServicesModify gps = Scenes.Add<GooglePlayServicesModify>("PlayGames", null, false);
        gps.AchievementsIDAndroid = new[] { GPGSIds.achievement_easy, GPGSIds.achievement_medium };
        gps.endlessForAchievement = 4;
        gps.pvpForAchievement = 2;
        int signedIn = 0, signedOut = 0, clicks = 0;
        gps.onSignIn.AddListener(() => signedIn++);
        gps.onSignOut.AddListener(() => signedOut++);
        GPGUi ui = Scenes.Add<GPGUi>("Leaderboard");
        ui.OnClickIfAuthenticated.AddListener(() => clicks++);
        // This click comes before sign-in and is not counted, so clicks reaches only 1 after
        // signing in.
        ui.OnClick();
        gps.gameObject.SetActive(true);
        Engine.Step();
        Assert.False(before.gameObject.activeSelf);
        Assert.Equal(1, signedIn);
        ui.OnClick();
        Assert.Equal(1, clicks);
        SignOutButton after = Scenes.Add<SignOutButton>("SignOutAfter");
        Engine.Step();
        Assert.True(after.gameObject.activeSelf);

        // Reporting 5 after 7 leaves the highscore pref at 7.
        PlayerPrefs.SetInt("highscore", 7);
        gps.ReportHighScore();
        Engine.Step();
        PlayerPrefs.SetInt("highscore", 5);
        gps.ReportHighScore();
        Engine.Step();
        Assert.Equal(7, PlayerPrefs.GetInt("highscore"));

        // Indexes select from AchievementsIDAndroid: 1 records medium at 50, and completing 0
        // records easy at 100. Index 2 lies past the array, so it only prints "Wrong achievement
        // #", and the count stays 2.
        gps.ReportAchievement(1, 50);
        gps.CompliteAchievement(0);
        Assert.Contains("Wrong achievement #", Printed(() => gps.ReportAchievement(2, 10)));
        Assert.Equal(50, Local.achievements[GPGSIds.achievement_medium]);
        Assert.Equal(100, Local.achievements[GPGSIds.achievement_easy]);
        Assert.Equal(2, Local.achievements.Count);
        // With endlessForAchievement 4, one endless event records 100 / 4 = 25. Three PvP events
        // with pvpForAchievement 2 record 100 rather than 150.
        gps.EndlessEvent();
        Assert.Equal(25, Local.achievements[GPGSIds.achievement_endless_winners]);
        for (int i = 0; i < 3; i++) gps.PvPEvent();
        Assert.Equal(100, Local.achievements[GPGSIds.achievement_pvp_winners]);

        // SingOut fires onSignOut once and clears authentication, so later clicks no longer count.
        gps.SingOut();
        Assert.Equal(1, signedOut);
        Assert.False(GooglePlayServices.authenticated());
        ui.OnClick();
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void AnalyticsLogsScreensByNameModeAndStage()
    {
        Scenes.Add<GoogleAnalyticsV4>("GAv4");
        Analitics analitics = Scenes.Add<Analitics>("Analitics");
        Engine.Step();
        GameManager.currentGameMod = Enums.GameMods.PvP;
        // PvP mode, tournament 1 and stage 2 yield the three screen names. The captured text is
        // split on newlines.
        TournamentManager.SetActiveTournament(1);
        TournamentManager.currentStage = 2;
        string logged = Printed(() => { analitics.LogScreen("Menu"); analitics.LogScreenCurentMode(); analitics.LogScreenTournament(); });
        Assert.Equal(new[] { "Analytics: screen Menu", "Analytics: screen PvP", "Analytics: screen Tournament 1-2" }, logged.Trim().Split('\n'));
    }

    [Fact]
    public void ScreenshotIsCapturedThenSharedWithItsText()
    {
        Screenshot shot = Scenes.Add<Screenshot>("Screenshot", null, false);
        shot.cam = Scenes.Add<Camera>("ShotCamera");
        shot.renderTexture = new RenderTexture(64, 32, 24);
        // timeScale 0.5 is set first. After capture, the shared text carries the store address and
        // the render texture's 64x32 size, the object is deactivated, and timeScale is back at
        // 0.5.
        Time.timeScale = 0.5f;
        string shared = Printed(() => { shot.DoScreenShotAfterDelay(); Engine.Steps(10); });
        Assert.Contains("play.google.com", shared);
        Assert.Contains("with a 64x32 image", shared);
        Assert.False(shot.gameObject.activeSelf);
        Assert.Equal(0.5f, Time.timeScale);
    }
}
