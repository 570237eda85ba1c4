/*
 * Keeps the player's money in a static field, reached through a single instance that Awake sets
 * for other scripts. The balance loads from the PlayerPrefs key "money", with 0 as the default.
 * Every change saves at once and raises OnMoneyChanged, so listeners, for example through SetText,
 * can redraw the amount.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Money : MonoBehaviour {
    public static int money;

    public UnityEvent OnMoneyChanged;

    //Singleton
    public static Money instance = null;

    private void Awake()
    {
        instance = this;
        money = LoadMoney();
        OnMoneyChanged.Invoke();
    }

    void OnDiasable()
    {
        SaveMoney(money);
    }

    void OnApplicationQuit()
    {
        SaveMoney(money);
    }

    int LoadMoney()
    {
        if (PlayerPrefs.HasKey("money"))
        {
            return PlayerPrefs.GetInt("money");
        }
        else
        {
            return 0;
        }
    }

    void SaveMoney(int value)
    {
        PlayerPrefs.SetInt("money", value);
        PlayerPrefs.Save();
    }

    public void AddMoney(int value)
    {
        money += value;
        SaveMoney(money);
        OnMoneyChanged.Invoke();
    }

    public void SpendMoney(int value)
    {
        // Subtracts without a check; a caller that must keep the balance at or above zero checks
        // EnoughMoney first, as TrySpendMoney does.
        money -= value;
        SaveMoney(money);
        OnMoneyChanged.Invoke();
    }

    public void TrySpendMoney(int value)
    {
        if (EnoughMoney(value))
        {
            SpendMoney(value);
        }
    }

    public bool EnoughMoney(int value)
    {
        // A price equal to the balance counts as affordable.
        return money >= value;
    }

    public void SetText(Text text)
    {
        text.text = money.ToString();
    }
}
