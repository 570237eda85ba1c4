using UnityEngine;
using UnityEngine.Events;

public class Escape : MonoBehaviour {

    public UnityEvent OnEscape;

    // Update is called once per frame
    void Update () {
        if(Input.GetKeyDown(KeyCode.Escape))
            OnEscape.Invoke();
    }
}
