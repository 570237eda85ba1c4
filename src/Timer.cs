/*
 * Countdown on real time. OnEnable sets a deadline time seconds ahead. Update fires onEnd once
 * after the deadline and shows the remaining seconds multiplied by k and rounded up, or endText
 * once that value reaches 0. For example, with k 1 and 2.3 s left it shows "3".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Timer : MonoBehaviour {

    public float time;
    public float k = 1;
    public string format;
    public string endText;
    public Text text;

    private float t;
    private bool complite;
    public UnityEvent onEnd;

    void OnEnable() {
        // Real time keeps the countdown running while the time scale is 0.
        t = time + Time.realtimeSinceStartup;
        complite = false;
    }

    void Update() {
        if (t - Time.realtimeSinceStartup < 0 && !complite)
        {
            onEnd.Invoke();
            complite = true;
        }

        if (Mathf.Ceil((t - Time.realtimeSinceStartup) * k) > 0 && text) {
            text.text = Mathf.Ceil((t - Time.realtimeSinceStartup) * k).ToString(format);
        }
        else if (text)
        {
            text.text = endText;
        }
    }
}
