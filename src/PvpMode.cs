/*
 * Sets up a player-versus-player match. It relays GameManager's win events to its own events,
 * raising the general onWin before the per-player one. In Start it records PvP as the previous
 * mode, prepares the background and the players, and then raises onStart.
 */
using UnityEngine;
using UnityEngine.Events;

public class PvpMode : MonoBehaviour {

    public UnityEvent onStart;
    public UnityEvent onWin;
    public UnityEvent onPlayer1Win;
    public UnityEvent onPlayer2Win;

    public static PvpMode instance;

    /// <summary>
    /// Set in Awake so that other scripts can reach the instance in their Start.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        // GameManager.instance must already exist when this object is enabled.
        GameManager.instance.onPlayer1Win.AddListener(OnPlayer1Win);
        GameManager.instance.onPlayer2Win.AddListener(OnPlayer2Win);
    }

    void OnDisable()
    {
        GameManager.instance.onPlayer1Win.RemoveListener(OnPlayer1Win);
        GameManager.instance.onPlayer2Win.RemoveListener(OnPlayer2Win);
    }

    void OnPlayer1Win()
    {
        onWin.Invoke();
        onPlayer1Win.Invoke();
    }

    void OnPlayer2Win()
    {
        onWin.Invoke();
        onPlayer2Win.Invoke();
    }

    void Start()
    {
        LoadLevel.previousMode = Enums.GameMods.PvP;

        // A new background is picked only when both scores are zero, so later rounds of the same
        // match keep the current one.
        if (GameManager.instance.score1 == 0 && GameManager.instance.score2 == 0)
        {
            BackPool.current = Random.Range(0, BackPool.instance.objects.Length);
        }

        BackPool.instance.EnableCurrent();
        PlayerPool.instance.p1EnableByInt(0);
        PlayerPool.instance.p2EnableByInt(0);

        onStart.Invoke();
    }
}
