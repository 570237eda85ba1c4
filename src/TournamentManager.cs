/*
 * PlayerPrefs store for tournament progress. Each enemy's state is kept under "t{t}e{e}" and
 * defaults to 0, so t=2 and e=5 use "t2e5". The active tournament is kept under "t" and defaults
 * to -1. The setters don't write to disk; Save does.
 */
using UnityEngine;

public class TournamentManager : MonoBehaviour {

    public static int currentStage;

    /// <summary>
    /// Records the stage and switches the game mode to Tournament.
    /// </summary>
    public void SetStage(int stage) {
        currentStage = stage;
        GameManager.currentGameMod = Enums.GameMods.Tournament;
    }

    public static int GetEnemyState(int t, int e) {
        if (PlayerPrefs.HasKey("t" + t + "e" + e))
        { return PlayerPrefs.GetInt("t" + t + "e" + e); }
        else { 
            return 0; 
        }
    }

    public static void SetEnemyState(int t, int e, int value) {
        PlayerPrefs.SetInt("t" + t + "e" + e, value);
    }

    public static void Save()
    {
        PlayerPrefs.Save();
    }

    public static int GetActiveTournament()
    {
        if (PlayerPrefs.HasKey("t"))
        {
            return PlayerPrefs.GetInt("t");
        }
        else
        {
            return -1;
        }
    }

    public static void SetActiveTournament(int t)
    {
        PlayerPrefs.SetInt("t", t);
    }
}
