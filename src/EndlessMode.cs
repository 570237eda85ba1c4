/*
 * Runs the endless mode. Each player-one win picks a random enemy for the next round, pays money
 * equal to the beaten enemy's difficulty value, raises the run score and saves any new high score.
 * A player-two win first offers a continue through TryShowAds. Score and money are static, so they
 * survive the scene reloads between rounds, and only ResetScore clears them.
 */
using UnityEngine;
using UnityEngine.Events;
using GoogleMobileAds.Api;

public class EndlessMode : MonoBehaviour {

    public UnityEvent onStart;

    public UnityEvent onPlayer1Win;
    public UnityEvent onPlayer2Win;
    public UnityEvent onTryContinue;

    public UnityEvent onNewHighScore;

    public static EndlessMode instance;

    public static int score;
    public static int money;

    int highScore;

    void Awake() {
        instance = this;
        highScore = HighScore;
    }

    void OnEnable() {
        GameManager.instance.onPlayer1Win.AddListener(OnPlayer1Win);
        GameManager.instance.onPlayer2Win.AddListener(OnPlayer2Win);
    }

    void OnDisable() {
        GameManager.instance.onPlayer1Win.RemoveListener(OnPlayer1Win);
        GameManager.instance.onPlayer2Win.RemoveListener(OnPlayer2Win);
    }

    void OnPlayer1Win() {
        GameManager.instance.enemy = Random.Range(0, EnemyPool.instance.objects.Length);

        // The enum's integer value is the payout, so a difficulty member numbered 3 pays 3.
        int moneyRandom = (int)EnemyPool.instance.last.GetComponent<AI>().difficulty;
        money += moneyRandom;

        Money.instance.AddMoney(moneyRandom);
        

        score++;

        // The comparison reads the stored PlayerPrefs value rather than the cached highScore
        // field, so records saved earlier in the session count.
        if (HighScore < score) {
            HighScore = score;
            onNewHighScore.Invoke();
        }

        onPlayer1Win.Invoke();
    }

    public void OnPlayer2Win() {
        // TryShowAds returns true only until firstLose is cleared, so a run offers the continue at
        // most once.
        if (GameManager.instance.TryShowAds()) {
            onTryContinue.Invoke();
        } else {
            onPlayer2Win.Invoke();
        }
    }

    // Use this for initialization
    void Start() {
        // A new enemy and background are drawn only when both match scores are zero and no
        // continue has been used; otherwise the stored enemy index and BackPool.current are
        // reused.
        if (GameManager.instance.score1 == 0 && GameManager.instance.score2 == 0 && !GameManager.instance.firstLose) {
            GameManager.instance.enemy = Random.Range(0, EnemyPool.instance.objects.Length);
            BackPool.current = Random.Range(0, BackPool.instance.objects.Length);
        }

        EnemyPool.instance.EnableByInt(GameManager.instance.enemy);
        BackPool.instance.EnableCurrent();
        PlayerPool.instance.p1EnableByInt(HeroselectManager.currentHero);

        onStart.Invoke();
    }

    public static void ResetScore() {
        Debug.Log("resetScore");
        score = 0;
        money = 0;
    }

    public static int HighScore {
        get {
            // Returns 0 until a value has been stored; the setter writes and saves immediately.
            if (PlayerPrefs.HasKey("highscore")) {
                return PlayerPrefs.GetInt("highscore");
            }
            return 0;
        }
        set {
            PlayerPrefs.SetInt("highscore", value);
            PlayerPrefs.Save();
        }
    }
}
