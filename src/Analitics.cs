/*
 * Finds the scene's GoogleAnalyticsV4 object at start and forwards screen-name logs to it. Some of
 * those names are built from the current game mode, or from the active tournament and its stage.
 * When the lookup fails, OnStart is not invoked and every log call does nothing.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Analitics : MonoBehaviour {

    [Tooltip("Find at start.")]
    [SerializeField]
    GoogleAnalyticsV4 analitics;
    [SerializeField]
    UnityEvent OnStart;


    // Use this for initialization
    void Start() {
        // If Find returns null, the GetComponent call throws, the catch logs the message and
        // OnStart never fires.
        try {
            analitics = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
            OnStart.Invoke();
        } catch {
            Debug.Log("GAv4 not found.");
        }
    }
	

    public void LogScreen(string title) {
        if (analitics)
            analitics.LogScreen(title);
    }

    public void LogScreenCurentMode() {
        LogScreen(GameManager.currentGameMod.ToString());
    }

    public void LogScreenTournament() {
        LogScreen("Tournament " + TournamentManager.GetActiveTournament() + "-" + TournamentManager.currentStage);
    }
}
