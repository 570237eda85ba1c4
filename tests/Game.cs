using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a fresh engine with the example's scenes, as the game starts.</summary>
public abstract class Game
{
    protected Game()
    {
        Engine.Reset();
        GameManager.currentGameMod = Enums.GameMods.Null;
        EndlessMode.ResetScore();
        TournamentUi.currentTournament = -1;
        TournamentManager.currentStage = 0;
        TournamentMode.tournamentState = Enums.TournamentState.Normal;
        LoadLevel.previousMode = Enums.GameMods.Null;
        Menu.firstLose = false;
        typeof(GooglePlayServices).GetField("firstStart", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
        Scenes.winner = Scenes.outcome = null;
        Scenes.Register();
    }

    /// <summary>Loads the menu, picks the mode there as its buttons do, and loads the game.</summary>
    protected static void Load(Enums.GameMods mode)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        Engine.Step();
        if (mode == Enums.GameMods.Endless) Scenes.menuInterface.SetEndlessMod();
        if (mode == Enums.GameMods.PvP) Scenes.menuInterface.SetPvpMod();
        if (mode == Enums.GameMods.Test) Scenes.menuInterface.SetTestMod();
        if (mode == Enums.GameMods.Tournament)
        {
            Scenes.tournamentUi.TryStartTournament(0);
            Scenes.tournamentManager.SetStage(TournamentManager.currentStage);
        }
        Scenes.loadLevel.loadByString("Game");
        Engine.Step();
    }

    /// <summary>What the stand-ins print while the action runs.</summary>
    protected static string Printed(System.Action action)
    {
        System.IO.TextWriter console = System.Console.Out;
        System.IO.StringWriter output = new System.IO.StringWriter();
        System.Console.SetOut(output);
        try { action(); }
        finally { System.Console.SetOut(console); }
        return output.ToString();
    }

    protected static GameObject P1 { get { return PlayerPool.instance.p1; } }
    protected static GameObject P2 { get { return PlayerPool.instance.p2 ? PlayerPool.instance.p2 : EnemyPool.instance.last; } }

    /// <summary>The attacker's flail head swings into the target's head.</summary>
    protected static void Strike(GameObject attacker, GameObject target)
    {
        attacker.GetComponent<PlayerController>().weapon.weaponHead.transform.position = target.GetComponent<PlayerController>().head.transform.position;
        Engine.Step();
    }
}
