/*
 * Button handler that fires OnClickIfAuthenticated only when the local Social user is signed in;
 * otherwise the click does nothing.
 */
using UnityEngine;
using UnityEngine.Events;

public class GPGUi : MonoBehaviour {

    public UnityEvent OnClickIfAuthenticated;

    public void OnClick() {
        if (GooglePlayServices.authenticated()) {
            OnClickIfAuthenticated.Invoke();
        }
    }
}
