/*
 * Raises an inspector-assigned UnityEvent each time this component is enabled.
 */
using UnityEngine;
using UnityEngine.Events;

public class onEnable : MonoBehaviour {

	public UnityEvent onEnableEvent;

	void OnEnable () {
		onEnableEvent.Invoke ();
	}
}
