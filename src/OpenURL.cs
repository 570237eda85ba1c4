/*
 * Opens the given URL through Application.OpenURL; it is meant to be called from UI events.
 */
using UnityEngine;

public class OpenURL : MonoBehaviour {

    public void Open(string url)
    {
        Application.OpenURL(url);
    }
}
