/*
 * Waits until Unity's splash screen is gone, then raises OnStart either at once or after the
 * delay. It then disables itself so this happens once.
 */
using UnityEngine;
using UnityEngine.Events;

public class Splash : MonoBehaviour {

   
    public float delay;
    [SerializeField]
    private UnityEvent OnStart;

    void Update () {
        if (!Application.isShowingSplashScreen)
        {
            if (delay > 0)
            {
                // Invokes by name the lowercase onStart method, which runs after delay seconds of
                // scaled time.
                Invoke("onStart", delay);
            }
            else
            {
                OnStart.Invoke();
            }
            enabled = false;
        }
    }

    void onStart()
    {
        OnStart.Invoke();
    }
}
