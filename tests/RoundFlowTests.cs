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
        Assert.True(firstScore.player1_1[0].gameObject.activeSelf);
        Engine.Steps(70);
        Assert.NotSame(firstScore, Score.instance);
        Assert.Null(Scenes.outcome);

        Strike(P1, P2);
        Engine.Steps(70);
        Strike(P1, P2);
        Assert.Equal(3, GameManager.instance.score1);
        Assert.Equal("Player 1", Scenes.winner);
        Assert.Equal("over", Scenes.outcome);
    }
}
