using UnityEngine;

public class DisableIfAndroid : MonoBehaviour {

	// Use this for initialization
	void Awake () {
#if UNITY_ANDROID
        gameObject.SetActive(false);
#endif
	}
}
