/*
 * Fires its inspector event once, in Start, so a scene can set up start-of-scene actions without
 * code.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnStart : MonoBehaviour {

    public UnityEvent onStart;

    private void Start()
    {
        onStart.Invoke();
    }
}
