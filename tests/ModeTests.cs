/*
 * Runs the game modes end to end: endless scoring, money, best score and continue rules, the
 * endless text widgets, PvP control by buttons and keys up to a win, and the password-gated Test
 * mode that loads and plays an enemy's settings. Results are read from Scenes.outcome and
 * Scenes.winner and from the static counters on EndlessMode, Money and GameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ModeTests : Game
{
    [Fact]
    public void EndlessWinPaysDifficultyAndAnnouncesOnlyABeatenBest()
    {
        // With a stored best of 1, the first win (score 1) does not beat it and announces nothing.
        // The second win (score 2) beats it and announces once.
        PlayerPrefs.SetInt("highscore", 1);
        Load(Enums.GameMods.Endless);
        int announced = 0;
        EndlessMode.instance.onNewHighScore.AddListener(() => announced++);
        // The payout is read from the enemy's difficulty, cast to int, before the strike. A win
        // adds exactly that amount to both EndlessMode.money and Money.money.
        int pay = (int)P2.GetComponent<AI>().difficulty;
        Strike(P1, P2);
        Assert.Equal("next", Scenes.outcome);
        Assert.Equal(1, EndlessMode.score);
        Assert.Equal(pay, EndlessMode.money);
        Assert.Equal(pay, Money.money);
        Assert.Equal(0, announced);

        // Reset, ReloadLevel and two steps bring up the next enemy. The listener is attached again
        // to EndlessMode.instance as it stands after the reload, and announced keeps counting
        // across both fights.
        Scenes.gameInterface.Reset();
        Scenes.gameInterface.ReloadLevel();
        Engine.Steps(2);
        EndlessMode.instance.onNewHighScore.AddListener(() => announced++);
        Strike(P1, P2);
        Assert.Equal(2, EndlessMode.score);
        Assert.Equal(2, EndlessMode.HighScore);
        Assert.Equal(1, announced);
    }

    [Fact]
    public void EndlessTextsShowScoreBestAndMoney()
    {
        // The stored best is 4, with score 2 and money 3. The widgets are built inactive and wired
        // up before activation, so after one step they show those values, with money prefixed by
        // pref.
        PlayerPrefs.SetInt("highscore", 4);
        EndlessMode.score = 2;
        EndlessMode.money = 3;
        EndlessScore texts = Scenes.Add<EndlessScore>("EndlessScore", null, false);
        texts.score = Scenes.Add<Text>("Score");
        texts.highScore = Scenes.Add<Text>("Best");
        EndlessUiMoneyText money = Scenes.Add<EndlessUiMoneyText>("Money", null, false);
        money.go = new GameObject("MoneyPanel");
        money.text = Scenes.Add<Text>("MoneyText");
        money.pref = "+";
        texts.gameObject.SetActive(true);
        money.gameObject.SetActive(true);
        Engine.Step();
        Assert.Equal("SCORE: 2", texts.score.text);
        Assert.Equal("BEST: 4", texts.highScore.text);
        Assert.True(texts.highScore.gameObject.activeSelf);
        Assert.Equal("+3", money.text.text);

        // Raising score to 4, equal to the best, makes SetScore hide the best text. Toggling the
        // money object off and on with money 0 leaves its panel go hidden.
        EndlessMode.score = 4;
        EndlessMode.money = 0;
        texts.SetScore();
        money.gameObject.SetActive(false);
        money.gameObject.SetActive(true);
        Assert.False(texts.highScore.gameObject.activeSelf);
        Assert.False(money.go.activeSelf);
    }

    [Fact]
    public void EndlessLossContinuesOnceByVideoAgainstTheSameEnemy()
    {
        Load(Enums.GameMods.Endless);
        // The enemy's name is saved before the first loss, which yields "continue". The outcome is
        // cleared so that the next value can be seen.
        string enemy = P2.name;
        Strike(P2, P1);
        Assert.Equal("continue", Scenes.outcome);
        Scenes.outcome = null;
        Engine.Steps(10);
        // After the rewarded ad the same enemy returns. A second loss gives "over", so the
        // continue is offered once.
        Scenes.unityAds.ShowRewardedAd();
        Engine.Steps(2);
        Assert.Equal(enemy, P2.name);
        Strike(P2, P1);
        Assert.Equal("over", Scenes.outcome);
    }

    [Fact]
    public void EndlessLossWithoutVideoEndsTheGame()
    {
        Load(Enums.GameMods.Endless);
        // Setting firstLose sends the first loss straight to "over".
        GameManager.instance.firstLose = true;
        Strike(P2, P1);
        Assert.Equal("over", Scenes.outcome);
    }

    [Fact]
    public void PvpPlayersMoveAndSwingByButtonsAndKeysToThree()
    {
        Load(Enums.GameMods.PvP);
        PlayerPool pool = PlayerPool.instance;
        Assert.True(P1.activeSelf && pool.p2.activeSelf);
        float x2 = pool.p2.transform.position.x;
        // Button calls move p2 left by more than 0.5 within 30 steps and raise its hand.
        pool.p2Move(-1);
        pool.p2TriggerHand();
        Engine.Steps(30);
        Assert.True(pool.p2.transform.position.x < x2 - 0.5f);
        Assert.True(pool.p2hand.up);

        // After enableKeyInput, holding D and W moves P1 right and raises its hand. Releasing W
        // and pressing it again lowers the hand, so each fresh press of W flips hand.up.
        pool.enableKeyInput();
        float x1 = P1.transform.position.x;
        Engine.Press(KeyCode.D);
        Engine.Press(KeyCode.W);
        Engine.Steps(30);
        Assert.True(P1.transform.position.x > x1 + 0.5f);
        Assert.True(pool.p1hand.up);
        Engine.Release(KeyCode.W);
        Engine.Press(KeyCode.W);
        Engine.Step();
        Assert.False(pool.p1hand.up);

        // The 70 steps after each strike let the round reload before the next one. After three
        // points Player 2 wins.
        for (int i = 0; i < 3; i++) { Strike(P2, P1); Engine.Steps(70); }
        Assert.Equal("Player 2", Scenes.winner);
        Assert.Equal("over", Scenes.outcome);
    }

    [Fact]
    public void TestModeLoadsAnEnemysSettingsBehindThePasswordAndPlaysThem()
    {
        Load(Enums.GameMods.Test);
        Test panel = Scenes.test;
        // The entry "12" leaves the panel inactive and "21" shows it.
        panel.Pas("12");
        Assert.False(panel.gameObject.activeSelf);
        panel.Pas("21");
        Assert.True(panel.gameObject.activeSelf);

        TestMode test = TestMode.instance;
        // The enemy id is typed into the InputField that holds id_0. StartLoad, followed by one
        // step, fills the fields with that enemy's values.
        test.id_0.GetComponentInParent<InputField>().text = "1";
        test.StartLoad();
        Engine.Step();
        Assert.Equal("1", test.field_4.text);
        Assert.Equal("0.3", test.field_8.text);
        // field_4 is edited to 2.5 before Play. The spawned AI, named Medium, takes handDelay 2.5
        // from the edit and moveDelay 0.3 from the loaded field_8.
        test.field_4.GetComponentInParent<InputField>().text = "2.5";
        test.Play(true);
        Scenes.gameInterface.ReloadLevel();
        Engine.Steps(2);
        AI ai = EnemyPool.instance.last.GetComponent<AI>();
        Assert.Equal("Medium", ai.name);
        Assert.Equal(2.5f, ai.handDelay);
        Assert.Equal(0.3f, ai.moveDelay);
        Assert.True(P1.activeSelf);
    }
}
