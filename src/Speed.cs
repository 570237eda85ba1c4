/*
 * Sets the global time scale and shows the value in a label; for example, 0.5 shows "0.5".
 */
using UnityEngine;
using UnityEngine.UI;

public class Speed : MonoBehaviour {

	public Text t;

	public void SetSpeed (float spd) {
		Time.timeScale = spd;
		t.text = spd + "";
	}

}
