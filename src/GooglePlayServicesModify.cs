/*
 * Keeps persistent win counters in PlayerPrefs and turns them into achievement progress and a
 * leaderboard sync, using the reporting calls of the base class. WinPvp and WinEndless read as 0
 * when their key is absent and save on every write, so the increment in each event method is
 * stored at once. ReportHighScore keeps the locally stored best and the fetched online best in
 * agreement.
 */
using UnityEngine;

public class GooglePlayServicesModify : GooglePlayServices
{
    public static int WinPvp
    {
        get { return (PlayerPrefs.HasKey("winpvp") ? PlayerPrefs.GetInt("winpvp") : 0); }
        set
        {
            PlayerPrefs.SetInt("winpvp", value);
            PlayerPrefs.Save();
        }
    }

    public static int WinEndless
    {
        get { return (PlayerPrefs.HasKey("winendless") ? PlayerPrefs.GetInt("winendless") : 0); }
        set
        {
            PlayerPrefs.SetInt("winendless", value);
            PlayerPrefs.Save();
        }
    }

    public int endlessForAchievement;
    public int pvpForAchievement;

    public void ReportHighScore()
    {
        if (PlayerPrefs.HasKey("highscore"))
        {
            // The comparison runs inside the callback, after the online score has arrived. A
            // higher local value is reported; otherwise, including when the two are equal, the
            // online value overwrites the local one.
            GetHighScore((int highScore) => {
                if (highScore < PlayerPrefs.GetInt("highscore"))
                {
                    ReportScore(PlayerPrefs.GetInt("highscore"));
                }
                else
                {
                    PlayerPrefs.SetInt("highscore", highScore);
                }
            });
        }
    }

    public void EndlessEvent()
    {
        WinEndless++;
        // Progress is a percentage: with endlessForAchievement = 10 and the fifth win, 5 / 10 *
        // 100 = 50. The double cast keeps the integer division from truncating to 0.
        ReportAchievement(GPGSIds.achievement_endless_winners, ((double) WinEndless/endlessForAchievement*100));
        Debug.Log((double) WinEndless/endlessForAchievement*100);
    }

    public void PvPEvent()
    {
        WinPvp++;
        ReportAchievement(GPGSIds.achievement_pvp_winners, ((double) WinPvp/pvpForAchievement*100));
        Debug.Log((double) WinPvp/pvpForAchievement*100);
    }
}
