/*
 * Drives the shop, sound, ad and purchase components through the Game base harness. Each test
 * builds objects with Scenes.Add or loads a match, then advances frames with Engine.Step so
 * start-up code runs. It then checks visible state, printed output and how often events fire.
 * Money is seeded through PlayerPrefs and read back from both PlayerPrefs and the static
 * Money.money, so the asserts follow every spend.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Game
{
    [Fact]
    public void HeroesWrapAreBoughtOnlyWithEnoughMoneyAndTheChosenOneFights()
    {
        // Five coins against prices 0, 4 and 8 (price = i * 4 below) mean only hero 0 and hero 1
        // are affordable.
        PlayerPrefs.SetInt("money", 5);
        Money money = Scenes.Add<Money>("Money");
        // The shop is added inactive so its fields can be wired first; activating it before the
        // step lets its start-up see them.
        HeroselectManager shop = Scenes.Add<HeroselectManager>("Shop", null, false);
        shop.heroes = new Hero[3];
        for (int i = 0; i < 3; i++)
        {
            Hero hero = shop.heroes[i] = Scenes.Add<Hero>("Hero" + i, null, false);
            hero.id = i;
            hero.name = "H" + i;
            hero.price = i * 4;
        }
        shop.select = Scenes.Add<Button>("Select");
        shop.buy = Scenes.Add<Button>("Buy");
        shop.heroName = Scenes.Add<Text>("Name");
        shop.price = Scenes.Add<Text>("Price");
        shop.Lock = new GameObject("Lock");
        shop.LockOpen = new GameObject("LockOpen");
        shop.gameObject.SetActive(true);
        // One frame lets the shop show hero 0, whose price of 0 is expected to leave select
        // visible and buy hidden.
        Engine.Step();
        Assert.True(shop.select.gameObject.activeSelf && !shop.buy.gameObject.activeSelf);

        // Going back from hero 0 wraps to hero 2, priced 8, which is above the 5 coins. The lock
        // shows, and buying must fail with money unchanged.
        shop.PrevHero();
        Assert.Equal("H2", shop.heroName.text);
        Assert.Equal("8", shop.price.text);
        Assert.True(shop.Lock.activeSelf && !shop.LockOpen.activeSelf && shop.buy.gameObject.activeSelf);
        shop.TryBuyHero();
        Assert.False(HeroselectManager.GetHeroState(2));
        Assert.Equal(5, Money.money);

        // Two steps forward from hero 2 wrap through hero 0 to hero 1, priced 4, which 5 coins
        // cover.
        shop.NextHero();
        shop.NextHero();
        Assert.True(shop.LockOpen.activeSelf && !shop.Lock.activeSelf);
        shop.TryBuyHero();
        Assert.True(HeroselectManager.GetHeroState(1) && shop.select.gameObject.activeSelf);
        // After paying 4 only 1 coin remains, so spending 5 is refused and the saved value stays
        // 1.
        money.TrySpendMoney(5);
        Assert.Equal(1, PlayerPrefs.GetInt("money"));

        // Selecting in Endless mode should fire the Endless event once. Loading that mode should
        // then put the bought Hero1 in as player one without spending more.
        int chosen = 0;
        shop.onHeroSelectEndless.AddListener(() => chosen++);
        GameManager.currentGameMod = Enums.GameMods.Endless;
        shop.SelectHero();
        Assert.Equal(1, chosen);
        Load(Enums.GameMods.Endless);
        Assert.Equal("Hero1", P1.name);
        Assert.Equal(1, Money.money);
    }

    [Fact]
    public void SoundsPlayAndTheMuteIsRemembered()
    {
        SoundManager sound = Scenes.Add<SoundManager>("Sound");
        sound.buttonSfx = new AudioClip { name = "click" };
        sound.hitSfx = new[] { new AudioClip { name = "hit" } };
        // Only click and hit are expected in the output. The reverse toggle with true prints
        // nothing, and neither does the whoosh, whose clip is never set.
        Engine.Step();
        string played = Printed(() => { sound.PlayToggleSfx(true); sound.PlayReversToggleSfx(true); sound.PlayHitSfx(); sound.PlayWhooshSfx(); });
        Assert.Equal(new[] { "Audio: play click", "Audio: play hit" }, played.Trim().Split('\n'));

        int muted = 0;
        sound.onMute.AddListener(() => muted++);
        // Muting is expected to flag the manager and its source, zero the listener volume and
        // raise onMute once.
        sound.muteToggle();
        Assert.True(sound.Mute && sound.AS.mute);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(1, muted);

        // Volume is restored by hand so the next check shows that a second manager shares the
        // first one's source and reapplies the remembered mute.
        AudioListener.volume = 1;
        SoundManager next = Scenes.Add<SoundManager>("NextSceneSound");
        Engine.Step();
        Assert.Same(sound.AS, next.AS);
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void InterstitialAfterSetGamesOnlyWhileAdsAreOn()
    {
        Load(Enums.GameMods.PvP);
        ADS ads = GameObject.Find("ADS").GetComponent<ADS>();
        // With two games per interstitial, the first ended game shows nothing. The second prints
        // the ad and closes it once.
        GoogleAds.instance.gamesForInterstitialAd = 2;
        int closed = 0;
        ads.onInterstitialClosed.AddListener(() => closed++);
        ads.GameEnded();
        Assert.Equal(0, closed);
        Assert.Contains("interstitial", Printed(ads.GameEnded));
        Assert.Equal(1, closed);

        // Once ads are off, further ended games never reach the interstitial, and a new ADS raises
        // onNoADS once on its first frame.
        GoogleAds.instance.ads = false;
        ads.GameEnded();
        ads.GameEnded();
        Assert.Equal(1, closed);
        ADS next = Scenes.Add<ADS>("NextADS");
        int noAds = 0;
        next.onNoADS.AddListener(() => noAds++);
        Engine.Step();
        Assert.Equal(1, noAds);
    }

    [Fact]
    public void UnpaidPurchaseKeepsAdsRestoreIsHandedOnAndOnlyAPaidOneTurnsThemOff()
    {
        Load(Enums.GameMods.PvP);
        Purchasing purchasing = Scenes.Add<Purchasing>("Purchasing");
        int ended = 0, restored = 0;
        purchasing.OnPurchaseEnd.AddListener(() => ended++);
        purchasing.OnTransactionsRestored.AddListener(() => restored++);
        // Buying without a processed payment leaves ads on and clears the in-progress flag.
        // Restoring raises its event once but also keeps ads on.
        purchasing.BuyProduct(0);
        Assert.True(GoogleAds.instance.ads);
        Assert.False(UnityIAP.m_PurchaseInProgress);
        purchasing.RestoreTransactions();
        Assert.Equal(1, restored);
        Assert.True(GoogleAds.instance.ads);

        // Only feeding the store a completed purchase of product 0 turns ads off and ends the
        // purchase once.
        GameObject.Find("UnityIAP").GetComponent<UnityIAP>().ProcessPurchase(new PurchaseEventArgs(UnityIAP.GetProducts()[0]));
        Assert.False(GoogleAds.instance.ads);
        Assert.Equal(1, ended);
    }
}
