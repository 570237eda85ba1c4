using UnityEngine;

public class DisableIfIos : MonoBehaviour {

#if UNITY_IOS
	// Use this for initialization
	void Awake () {
        gameObject.SetActive(false);
	}
#endif
}
