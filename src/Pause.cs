/*
 * Pauses by setting Time.timeScale to 0 and resumes by setting it to 1, raising the matching event
 * each time. A scene that starts at timeScale 0 enters the paused state again, and the app going
 * to the background pauses the game, but returning does not resume it.
 */
using UnityEngine;
using UnityEngine.Events;

public class Pause : MonoBehaviour {

	public UnityEvent onPause;
	public UnityEvent onUnPause;
	
	void Start()
	{
		if (Time.timeScale == 0)
		{
			SetPause(true);
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{   
		if (pauseStatus)
		{
			SetPause(pauseStatus);
		}
	}

	public void SetPause(bool value)
	{
		if (value)
		{
			Time.timeScale = 0;
			onPause.Invoke();
		}
		else
		{
			Time.timeScale = 1;
			onUnPause.Invoke();
		}
	}
}
