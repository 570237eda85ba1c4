/*
 * Keeps match scores in one persistent singleton across the scene reloads between rounds and
 * decides what follows each knockdown. After a load, OnLevelWasLoaded destroys the manager if
 * another scene loaded. In its own scene, it enables the mode component chosen by the static
 * currentGameMod and sets the winning score. OneDown either announces a winner or fades and
 * schedules ReloadLevel; after a win, Reset must clear neadReset and the scores before any reload
 * can happen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using GoogleMobileAds.Api;

public class GameManager : MonoBehaviour {

    public static GameManager instance;

    string scene;

    public int score1;
    public int score2;

    public bool gameRunning;

    /// <summary>
    /// Enemy #
    /// </summary>
    public int enemy;


    bool oneDown;
    bool neadReset;

    [HideInInspector]
    public bool firstLose;

    [HideInInspector]
    public UnityEvent onPlayer1Win;
    [HideInInspector]
    public UnityEvent onPlayer2Win;
    [HideInInspector]
    public UnityEvent Fade;


    public static Enums.GameMods currentGameMod;

    public int scoreToWin = 3;
    public float reloadTime;

    TournamentMode tournamentMode;
    EndlessMode endlessMode;
    PvpMode pvpMode;
    TestMode testMode;

    // Use this for initialization
    void Awake() {
        // The first instance survives loads and records its scene name; copies created by later
        // loads of that scene destroy themselves, so the scores live in a single object.
        if (instance == null) {
            instance = this;
            scene = SceneManager.GetActiveScene().name;
            DontDestroyOnLoad(gameObject);
        } else {
            Destroy(gameObject);
        }
    }

    void OnLevelWasLoaded() {
        gameRunning = true;
        if (SceneManager.GetActiveScene().name != scene) {
            Destroy(gameObject);
        } else {
            Init();
        }
    }

    /// <summary>
    /// Only the first call per loaded level decides the outcome, and it expects the caller to have
    /// already raised score1 or score2. A later call in the same level matters only if a score has
    /// since reached scoreToWin with no win announced. Then both scores drop by one, so that point
    /// does not end the match, and another fade and reload are scheduled.
    /// </summary>
    public void OneDown() {
        if (!oneDown) {
            oneDown = true;
            if (score1 == scoreToWin) {
                onPlayer1Win.Invoke();
                neadReset = true;
                return;
            } else if (score2 == scoreToWin) {
                onPlayer2Win.Invoke();
                neadReset = true;
                return;
            } else if (score1 < scoreToWin && score2 < scoreToWin) {
                Fade.Invoke();
            }
            Invoke("ReloadLevel", reloadTime);
        } else {
            if (score1 == scoreToWin || score2 == scoreToWin) {
                if (!neadReset) {
                    score1--;
                    score2--;
                    Fade.Invoke();
                    Invoke("ReloadLevel", reloadTime);
                }
            }
        }
    }

    /// <summary>
    /// Once a win is declared, neadReset blocks any pending reload; Reset clears it.
    /// </summary>
    public void ReloadLevel() {
        if (!neadReset) {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

    public void Reset() {
        neadReset = false;
        score1 = 0;
        score2 = 0;
    }

    void Init() {
        tournamentMode = TournamentMode.instance;
        endlessMode = EndlessMode.instance;
        pvpMode = PvpMode.instance;
        testMode = TestMode.instance;

        oneDown = false;

        // Each chosen mode's singleton must exist in the scene. Endless uses scoreToWin 1, so one
        // knockdown ends a round; the default case only shows the current background.
        switch (currentGameMod) {
            case Enums.GameMods.Tournament:
                tournamentMode.enabled = true;
                scoreToWin = 3;
                break;
            case Enums.GameMods.Endless:
                endlessMode.enabled = true;
                scoreToWin = 1;
                break;
            case Enums.GameMods.PvP:
                pvpMode.enabled = true;
                scoreToWin = 3;
                break;
            case Enums.GameMods.Test:
                testMode.enabled = true;
                testMode.canvas.gameObject.SetActive(true);
                scoreToWin = 3;
                break;
            default:
                BackPool.instance.EnableCurrent();
                break;
        }
    }

    /// <summary>
    /// True at most once until firstLose is cleared, and only when the level is running and
    /// UnityADS reports a rewarded video ready.
    /// </summary>
    public bool TryShowAds() {
        if (!firstLose && gameRunning && UnityADS.instance.rewardedVideoReady) {
            firstLose = true;
            return true;
        } else {
            return false;
        }
    }
}
