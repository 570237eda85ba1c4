/*
 * Raises an inspector-assigned UnityEvent each time this component is disabled.
 */
using UnityEngine;
using UnityEngine.Events;

public class onDisable : MonoBehaviour {

	public UnityEvent onDisableEvent;

	void OnDisable () {
		onDisableEvent.Invoke ();
	}
}
