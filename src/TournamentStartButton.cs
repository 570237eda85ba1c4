/*
 * Swaps two objects: state0 shows when value is true, state1 otherwise.
 */
using UnityEngine;

public class TournamentStartButton : MonoBehaviour {
	public GameObject state0,state1;
	
	public void SetActive(bool value){
		state0.SetActive(value);
		state1.SetActive(!value);
	}
}
