/*
 * Turns presses and releases of one configured key into inspector events; Update checks both each
 * frame, independently of each other.
 */
using UnityEngine;
using UnityEngine.Events;

public class KeyEvent : MonoBehaviour {

    public KeyCode key;

    public UnityEvent OnKeyDown;
    public UnityEvent OnKeyUp;

    void Update()
    {
        if(Input.GetKeyDown(key))
        {
            OnKeyDown.Invoke();
        }
        if(Input.GetKeyUp(key))
        {
            OnKeyUp.Invoke();
        }
    } 
}
