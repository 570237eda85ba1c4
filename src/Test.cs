/*
 * Activates its own object only when given exactly "21".
 */
using UnityEngine;

public class Test : MonoBehaviour {

	public void Pas(string pas)
	{
		if (pas == "21")
			gameObject.SetActive (true);
	}
}
