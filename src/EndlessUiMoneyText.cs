/*
 * On each enable, shows the money earned in this endless run after the pref prefix, and hides go
 * entirely when none was earned.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndlessUiMoneyText : MonoBehaviour {

    public GameObject go;
    public Text text;
    public string pref;

    int money;

    void OnEnable() {
        money = EndlessMode.money;
        if (money > 0) {
            go.SetActive(true);
            text.text = pref + money;
        } else {
            go.SetActive(false);
        }
    }
}
