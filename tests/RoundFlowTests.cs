/*
 * Checks the round cycle carried by Score and GameManager. A point below the target reloads the
 * round with a new Score, the third point names the winner, and points from both sides at once
 * resolve by whether they reach the target.
 */
using UnityEngine;
using Xunit;

public class RoundFlowTests : Game
{
    [Fact]
    public void StrikeScoresReloadsBelowTargetAndWinsAtIt()
    {
        Load(Enums.GameMods.PvP);
        Score firstScore = Score.instance;
        Strike(P1, P2);
        Assert.Equal(1, GameManager.instance.score1);
        // The first score icon for player 1 is switched on.
        Assert.True(firstScore.player1_1[0].gameObject.activeSelf);
        Engine.Steps(70);
        // After 70 steps Score.instance is a different object, so the round was reloaded, and
        // there is still no outcome.
        Assert.NotSame(firstScore, Score.instance);
        Assert.Null(Scenes.outcome);

        Strike(P1, P2);
        Engine.Steps(70);
        Strike(P1, P2);
        Assert.Equal(3, GameManager.instance.score1);
        Assert.Equal("Player 1", Scenes.winner);
        Assert.Equal("over", Scenes.outcome);
    }

    [Fact]
    public void WonGameReloadsOnlyAfterReset()
    {
        // In Endless a win leaves the same Score after 70 steps. Only Reset followed by
        // ReloadLevel brings a new Score, with both scores back to 0.
        Load(Enums.GameMods.Endless);
        Score firstScore = Score.instance;
        Strike(P1, P2);
        Engine.Steps(70);
        Assert.Same(firstScore, Score.instance);
        Scenes.gameInterface.Reset();
        Scenes.gameInterface.ReloadLevel();
        Engine.Step();
        Assert.NotSame(firstScore, Score.instance);
        Assert.Equal(0, GameManager.instance.score1 + GameManager.instance.score2);
    }

    [Fact]
    public void DoubleKnockOutBelowTargetKeepsBothPoints()
    {
        Load(Enums.GameMods.PvP);
        Score.instance.AddScorePlayer1();
        Score.instance.AddScorePlayer2();
        Assert.Equal(1, GameManager.instance.score1);
        Assert.Equal(1, GameManager.instance.score2);
    }

    [Fact]
    public void DoubleKnockOutReachingTargetIsTakenBack()
    {
        Load(Enums.GameMods.PvP);
        // At 1–2, player 2's point would reach 3. After both points and 70 steps the scores are
        // back to 1 and 2, and no one has won.
        GameManager.instance.score1 = 1;
        GameManager.instance.score2 = 2;
        Score.instance.AddScorePlayer1();
        Score.instance.AddScorePlayer2();
        Engine.Steps(70);
        Assert.Equal(1, GameManager.instance.score1);
        Assert.Equal(2, GameManager.instance.score2);
        Assert.Null(Scenes.winner);
    }

    [Fact]
    public void DoubleKnockOutAfterAWinKeepsTheWin()
    {
        Load(Enums.GameMods.PvP);
        // At 2–2 player 2 reaches 3 first and wins. Player 1's later point still raises score1 to
        // 3, but the winner does not change.
        GameManager.instance.score1 = 2;
        GameManager.instance.score2 = 2;
        Score.instance.AddScorePlayer2();
        Score.instance.AddScorePlayer1();
        Assert.Equal("Player 2", Scenes.winner);
        Assert.Equal(3, GameManager.instance.score1);
    }
}
