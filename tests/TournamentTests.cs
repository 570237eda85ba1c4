/*
 * Plays tournament matches through the Game harness and checks how wins and losses move the stage,
 * the enemy states and the outcome the menu reports. Matches are driven by Strike calls with frame
 * steps between them. Tournament progress lives in statics on TournamentManager and
 * TournamentMode, so tests set stages directly and reload scenes to see it applied.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TournamentTests : Game
{
    /// <summary>
    /// Creates a fresh Text, lets the tournament fill it and returns the rich text, such as STAGE 1
    /// OF 3 for the first stage.
    /// </summary>
    static string StartText()
    {
        Text text = Scenes.Add<Text>("StageText");
        TournamentMode.instance.SetStartText(text);
        return text.text;
    }

    /// <summary>
    /// One frame after loading lets the menu's start-up read the finished tournament and set the
    /// outcome.
    /// </summary>
    static void BackToMenu()
    {
        SceneManager.LoadScene("Menu");
        Engine.Step();
    }

    [Fact]
    public void WinsOpenTheNextStageUntilTheTournamentIsWon()
    {
        Load(Enums.GameMods.Tournament);
        Assert.Equal("<size=30>STAGE </size>1<size=30> OF </size>3", StartText());
        // Three strikes by player one, 70 frames apart, win the stage. The beaten enemy moves to
        // state 3 and the next one to 2.
        for (int i = 0; i < 3; i++) { Strike(P1, P2); Engine.Steps(70); }
        Assert.Equal("next", Scenes.outcome);
        Assert.Equal(3, TournamentManager.GetEnemyState(0, 0));
        Assert.Equal(2, TournamentManager.GetEnemyState(0, 1));
        Assert.Equal(Enums.TournamentState.Normal, TournamentMode.tournamentState);

        // Resetting and reloading starts stage two against the enemy named Medium.
        Scenes.gameInterface.Reset();
        Scenes.gameInterface.ReloadLevel();
        Engine.Steps(2);
        Assert.Equal("Medium", P2.name);
        Assert.Equal("<size=30>STAGE </size>2<size=30> OF </size>3", StartText());

        // Jumping to stage 2 makes the next win the last. The final strike gets 190 frames so the
        // end event can fire before the checks.
        TournamentManager.currentStage = 2;
        Scenes.gameInterface.Reset();
        Scenes.gameInterface.ReloadLevel();
        Engine.Steps(2);
        for (int i = 0; i < 2; i++) { Strike(P1, P2); Engine.Steps(70); }
        int ended = 0;
        TournamentMode.instance.onTournamentEnded.AddListener(() => ended++);
        Strike(P1, P2);
        Engine.Steps(190);
        Assert.Equal(1, ended);
        Assert.Equal(Enums.TournamentState.Win, TournamentMode.tournamentState);
        Assert.Equal("over", Scenes.outcome);
        // The match reports over, and the menu turns that into won.
        BackToMenu();
        Assert.Equal("won", Scenes.outcome);
    }

    [Fact]
    public void LossAfterTheFirstStageContinuesOnceFromTheMenu()
    {
        // Losing at stage 1 gives one continue. The first menu visit reports continue and resets
        // the state to Normal, and the second loss reports lost.
        TournamentManager.currentStage = 1;
        Load(Enums.GameMods.Tournament);
        for (int i = 0; i < 3; i++) { Strike(P2, P1); Engine.Steps(70); }
        Assert.Equal(Enums.TournamentState.Lose, TournamentMode.tournamentState);
        Assert.Equal("over", Scenes.outcome);
        BackToMenu();
        Assert.Equal("continue", Scenes.outcome);
        Assert.Equal(Enums.TournamentState.Normal, TournamentMode.tournamentState);

        Load(Enums.GameMods.Tournament);
        for (int i = 0; i < 3; i++) { Strike(P2, P1); Engine.Steps(70); }
        BackToMenu();
        Assert.Equal("lost", Scenes.outcome);
    }

    [Fact]
    public void LossAtTheFirstStageLeavesTheTournamentAsItWas()
    {
        // A loss at the first stage leaves no outcome. The listener is added after LoadScene but
        // before the step, so it catches onTournamentNormal when the menu starts.
        Load(Enums.GameMods.Tournament);
        int normal = 0;
        for (int i = 0; i < 3; i++) { Strike(P2, P1); Engine.Steps(70); }
        SceneManager.LoadScene("Menu");
        Scenes.menu.onTournamentNormal.AddListener(() => normal++);
        Engine.Step();
        Assert.Null(Scenes.outcome);
        Assert.Equal(1, normal);
    }

    [Fact]
    public void StartDisablesTheOthersWarnsWhileRunningAndEnds()
    {
        BackToMenu();
        TournamentUi ui = Scenes.tournamentUi;
        int warned = 0;
        ui.SnowWarning.AddListener(() => warned++);
        // Starting tournament 1 makes it current and active, sets its first enemy to 2, hides its
        // start button and shows the other one's. Starting 0 while it runs only warns.
        ui.TryStartTournament(1);
        Assert.Equal(1, TournamentUi.currentTournament);
        Assert.Equal(1, TournamentManager.GetActiveTournament());
        Assert.Equal(2, TournamentManager.GetEnemyState(1, 0));
        Assert.False(ui.tournaments[1].startButton.state0.activeSelf);
        Assert.True(ui.tournaments[0].startButton.state0.activeSelf);
        Assert.True(ui.tournaments[0].enemys[0].states[1].activeSelf);
        Assert.True(ui.tournaments[1].enemys[0].states[2].activeSelf);
        ui.TryStartTournament(0);
        Assert.Equal(1, warned);
        Assert.Equal(1, TournamentUi.currentTournament);

        // An enemy state of 3 saved before a menu reload shows up as State3. It blackens the
        // following slot and activates that enemy's states[3] object.
        TournamentManager.SetEnemyState(1, 1, 3);
        BackToMenu();
        ui = Scenes.tournamentUi;
        Assert.Equal(1, TournamentUi.currentTournament);
        Assert.Equal(EnemyButton.State.State3, ui.tournaments[1].states[1]);
        Assert.True(ui.tournaments[1].black[2]);
        Assert.True(ui.tournaments[1].enemys[1].states[3].activeSelf);

        // Ending the tournament resets the active index to -1 and its enemies to state 1.
        ui.EndCurrentTournament();
        Assert.Equal(-1, TournamentManager.GetActiveTournament());
        Assert.Equal(1, TournamentManager.GetEnemyState(1, 1));
        Assert.Equal(1, TournamentManager.GetEnemyState(1, 2));
    }
}
