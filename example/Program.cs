using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: Unity cannot run here, so this program does the engine's part. It registers the scenes,
/// sets the mode as the menu's buttons do, drives the fighters as the on-screen buttons do, steps the
/// frames and prints what the game's classes computed.
/// </summary>
public static class Program
{
    const int MaxFrames = 60 * 600;
    static int frames;

    public static int Main(string[] args)
    {
        string mode = args.Length > 0 ? args[0] : "Endless";
        Scenes.Register();
        LoadMenu();
        switch (mode)
        {
            case "Endless": Scenes.menuInterface.SetEndlessMod(); break;
            case "PvP": Scenes.menuInterface.SetPvpMod(); break;
            case "Test": Scenes.menuInterface.SetTestMod(); break;
            case "Tournament": return PlayTournament();
            default: Console.WriteLine("Modes: Endless, PvP, Tournament, Test"); return 2;
        }
        Scenes.loadLevel.loadByString("Game");
        if (mode == "Test") SetUpTest();
        string winner = Play(mode == "Endless" ? 5 : 1);
        Console.WriteLine("Winner: " + winner);
        if (mode == "Endless")
            Console.WriteLine("Endless: score " + EndlessMode.score + ", money won " + EndlessMode.money + ", money " + Money.money + ", best " + EndlessMode.HighScore);
        return 0;
    }

    static void LoadMenu()
    {
        SceneManager.LoadScene("Menu");
        Engine.Step();
    }

    /// <summary>Test mode: the password opens the panel, an enemy's AI settings are loaded into the fields,
    /// one is changed, and the game is played against it.</summary>
    static void SetUpTest()
    {
        Engine.Step();
        Scenes.test.Pas("21");
        Field(TestMode.instance.id_0).text = "2";
        TestMode.instance.StartLoad();
        Engine.Step();
        Console.WriteLine("Test: enemy 2's hand delay " + Field(TestMode.instance.field_4).text + ", set to 2");
        Field(TestMode.instance.field_4).text = "2";
        TestMode.instance.Play(true);
        Scenes.gameInterface.ReloadLevel();
    }

    static UnityEngine.UI.InputField Field(UnityEngine.UI.Text text)
    {
        return text.GetComponentInParent<UnityEngine.UI.InputField>();
    }

    /// <summary>A tournament from the menu: started when none runs, its open stages played in order; back in the
    /// menu its outcome is shown, a loss may be continued once by a video, and a finished tournament is ended.</summary>
    static int PlayTournament()
    {
        for (int visit = 0; visit < 8; visit++)
        {
            if (TournamentUi.currentTournament == -1) Scenes.tournamentUi.TryStartTournament(0);
            int stage = 0;
            while (stage < 2 && TournamentManager.GetEnemyState(0, stage) != 2) stage++;
            Scenes.tournamentManager.SetStage(stage);
            Scenes.loadLevel.loadByString("Game");
            string winner = Play(3);
            Console.WriteLine("Winner: " + winner + ", stage reached " + (TournamentManager.currentStage + 1) + " of 3, " + TournamentMode.tournamentState);
            LoadMenu();
            Console.WriteLine("Menu: " + (Scenes.outcome ?? "tournament goes on"));
            if (Scenes.outcome == "continue") Scenes.unityAds.ShowRewardedAd();
            if (Scenes.outcome == "won" || Scenes.outcome == "lost")
            {
                Scenes.tournamentUi.EndCurrentTournament();
                return 0;
            }
            Scenes.outcome = null;
        }
        return 0;
    }

    /// <summary>Plays fights until a game is over (or the given number of wins in a row), and names the winner.</summary>
    static string Play(int games)
    {
        Driver one = new Driver(), two = new Driver();
        for (int won = 0; frames < MaxFrames; frames++)
        {
            Engine.Step();
            Scenes.SwingArms();
            PlayerPool pool = PlayerPool.instance;
            GameObject enemy = pool.p2 ? pool.p2 : EnemyPool.instance.last;
            if (!pool.p1 || !enemy) continue;
            one.Drive(pool.p1, enemy, pool.p1Move, pool.p1TriggerHand);
            if (pool.p2) two.Drive(pool.p2, pool.p1, pool.p2Move, pool.p2TriggerHand);
            int rounds = GameManager.instance.score1 + GameManager.instance.score2;
            if (rounds > one.rounds)
                Console.WriteLine("Round: " + GameManager.instance.score1 + " - " + GameManager.instance.score2);
            one.rounds = rounds;
            if (Scenes.outcome == null) continue;
            Engine.Steps(60);
            if (Scenes.outcome == "continue")
            {
                Console.WriteLine("Lost: continue by watching a video");
                Scenes.outcome = null;
                Scenes.unityAds.ShowRewardedAd();
                continue;
            }
            if (Scenes.outcome == "over" || ++won >= games) return Scenes.winner;
            Console.WriteLine(Scenes.winner + " wins, next fight");
            Scenes.outcome = null;
            Scenes.gameInterface.Reset();
            Scenes.gameInterface.ReloadLevel();
        }
        return "none in time";
    }

    /// <summary>A player at the on-screen buttons: keeps the flail up, walks into reach and swings after a moment.</summary>
    class Driver
    {
        public int rounds;
        int wait;

        public void Drive(GameObject me, GameObject other, Action<int> move, Action trigger)
        {
            Hand hand = me.GetComponent<PlayerController>().hand;
            if (!me.GetComponent<PlayerController>().weapon.handleJoint.enabled || !other.GetComponent<PlayerController>().weapon.handleJoint.enabled)
            {
                move(0);
                return;
            }
            float gap = other.transform.position.x - me.transform.position.x;
            float distance = Math.Abs(gap);
            int toward = Math.Sign(gap);
            move(distance > 1.1f ? toward : distance < 0.7f ? -toward : 0);
            float angle = hand.transform.localEulerAngles.z;
            if (!hand.up && angle <= 0) trigger();
            else if (hand.up && angle >= 180 && distance < 1.3f && --wait < 0)
            {
                trigger();
                wait = UnityEngine.Random.Range(0, 10);
            }
        }
    }
}
