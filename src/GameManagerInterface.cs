/*
 * Connects scene UI to the persistent GameManager. It relays the manager's win and fade events to
 * UnityEvents wired in the inspector. It also exposes methods for buttons that reload, reset and
 * choose the game mode for the next load. The manager outlives this scene, so the listeners added
 * in Start are removed in OnDisable.
 */
using UnityEngine;
using UnityEngine.Events;

public class GameManagerInterface : MonoBehaviour {

    GameManager gameManager;

    public UnityEvent onPlayer1Win;
    public UnityEvent onPlayer2Win;
    public UnityEvent fade;

    // Use this for initialization
    void Start () {
        // When no manager exists, nothing subscribes; ReloadLevel and Reset need the cached
        // manager to be non-null.
        gameManager = GameManager.instance;
        if (gameManager) {
            GameManager.instance.onPlayer1Win.AddListener(OnPlayer1Win);
            GameManager.instance.onPlayer2Win.AddListener(OnPlayer2Win);
            GameManager.instance.Fade.AddListener(Fade);
        }
	}


    public void ReloadLevel() {
        gameManager.ReloadLevel();
    }

    public void Reset() {
        gameManager.Reset();
    }

    public void SetTournamentMod() {
        GameManager.currentGameMod = Enums.GameMods.Tournament;
    }

    public void SetEndlessMod() {
        // Endless starts with score and money zeroed; ResetTournament also clears firstLose so the
        // continue offer becomes available again.
        GameManager.currentGameMod = Enums.GameMods.Endless;
        EndlessMode.ResetScore();
    }

    public void ResetTournament() {
        EndlessMode.ResetScore();
        GameManager.instance.firstLose = false;
    }

    public void SetPvpMod() {
        GameManager.currentGameMod = Enums.GameMods.PvP;
    }

    public void SetTestMod() {
        GameManager.currentGameMod = Enums.GameMods.Test;
    }

    void OnDisable() {
        if (gameManager) {
            GameManager.instance.onPlayer1Win.RemoveListener(OnPlayer1Win);
            GameManager.instance.onPlayer2Win.RemoveListener(OnPlayer2Win);
            GameManager.instance.Fade.RemoveListener(Fade);
        }
    }

    void OnPlayer1Win() {
        onPlayer1Win.Invoke();
    }

    void OnPlayer2Win() {
        onPlayer2Win.Invoke();
    }

    void Fade() {
        fade.Invoke();
    }
}
