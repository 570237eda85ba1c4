/*
 * Hides its own object at Start when Google Play Services reports no signed-in user.
 */
using UnityEngine;

public class SignOutButton : MonoBehaviour {

	void Start () {
        if (!GooglePlayServices.authenticated())
            gameObject.SetActive(false);
    }
}
