/*
 * Runs a carousel of hero objects in which only the hero at the current index is shown, with its
 * name, its price and either a buy or a select button. Ownership is stored per hero under the
 * PlayerPrefs key "hero" plus its id, with value 1. The chosen hero is stored as currentHero,
 * which defaults to 0. The Current setter redraws the whole panel, so buying reassigns the same
 * index to refresh it. SelectHero saves the choice and fires the event for the game mode held by
 * GameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class HeroselectManager : MonoBehaviour {

    public int current;
    public Hero[] heroes;
    public Button select;
    public Button buy;
    public Text heroName;
    public Text price;
    public GameObject Lock;
    public GameObject LockOpen;
    public Enums.GameMods gameMod;
    public UnityEvent onHeroSelectEndless;
    public UnityEvent onHeroSelectTournament;

    void Start()
    {
        // Marks hero id 0 as owned on every start, so one hero is always selectable; this writes
        // PlayerPrefs without calling Save.
        BuyHero(0);
        Current = currentHero;
    }

    public int Current
    {
        get { return current; }

        set {
            // The old hero is hidden before the index changes, so current must already hold a
            // valid index.
            heroes[current].gameObject.SetActive(false);
            current = value;
            Hero hero = heroes[current];
            hero.gameObject.SetActive(true);
            // Both lock images show only for an unowned hero, and affordability then hides one of
            // them. For an unowned hero priced 100, a balance of 150 leaves LockOpen and a balance
            // of 50 leaves Lock.
            Lock.gameObject.SetActive(!GetHeroState(hero.id));
            LockOpen.gameObject.SetActive(!GetHeroState(hero.id));
            if (Money.instance.EnoughMoney(hero.price))
            {
                Lock.gameObject.SetActive(false);
            }
            else
            {
                LockOpen.gameObject.SetActive(false);
            }
            buy.gameObject.SetActive(!GetHeroState(hero.id));
            select.gameObject.SetActive(GetHeroState(hero.id));
            heroName.text = hero.name;
            price.text = hero.price.ToString();
        }
    }

    public void NextHero()
    {
        // Wraps around: with 3 heroes, Next from index 2 goes to 0, and Prev from 0 goes to 2.
        if (Current < heroes.Length -1)
        {
            Current++;
        }
        else
        {
            Current = 0;
        }
    }

    public void PrevHero()
    {
        if (Current > 0)
        {
            Current--;
        }
        else
        {
            Current = heroes.Length - 1;
        }
    }

    public void TryBuyHero()
    {
        // Heroes are picked by array position but saved by id, so an id need not equal its index.
        Hero buyHero = heroes[current];
        if (Money.instance.EnoughMoney(buyHero.price))
        {
            BuyHero(buyHero.id);
            Money.instance.SpendMoney(buyHero.price);
            // Reassigning the same index reruns the setter, which swaps the Buy button for Select.
            Current = current;
        }
    }

    public static bool GetHeroState(int id)
    {
        if (PlayerPrefs.HasKey("hero" + id))
        {
            // Any stored value other than 1 counts as not owned.
            return PlayerPrefs.GetInt("hero" + id) == 1 ? true : false;
        }
        return false;
    }

    static void BuyHero(int id)
    {
        PlayerPrefs.SetInt("hero" + id, 1);
    }

    public static int currentHero
    {
        get { return PlayerPrefs.HasKey("currentHero") ? PlayerPrefs.GetInt("currentHero") : 0; }
        set
        {
            PlayerPrefs.SetInt("currentHero", value);
            PlayerPrefs.Save();
        }
    }

    public void SelectHero()
    {
        currentHero = Current;
        if (GameManager.currentGameMod == Enums.GameMods.Endless)
        {
            onHeroSelectEndless.Invoke();
        }
        if (GameManager.currentGameMod == Enums.GameMods.Tournament)
        {
            onHeroSelectTournament.Invoke();
        }
    }
}
