/*
 * Each time the object is enabled it waits for the end of the frame, renders cam into
 * renderTexture and copies the pixels into a Texture2D. It then deactivates itself and marks the
 * shot ready. ShareScreenShot retries every 0.1 s until the shot is ready, restores the saved time
 * scale and shares the image with the store links.
 */
using UnityEngine;
using System.Collections;
using VoxelBusters.NativePlugins;

public class Screenshot : MonoBehaviour {

	public Camera cam;
	public RenderTexture renderTexture;
	private bool ready = false;
	public bool ui = false;

	private Texture2D tex;

	[Header(" Android")]
	private string androidLink = "https://play.google.com/store/apps/details?id=com.example.app";
	[Header(" iOS")]
	private string iosLink = "https://itunes.apple.com/app/id0000000000";

	public float timeScale = 1f; //Сюда записываем timeScale (1f - обычная скорость времени; 0.5f - в два раза медленнее; 2f - в два раза быстрее время)

	void OnEnable()
	{
		Canvas.ForceUpdateCanvases();
		
		StartCoroutine(DoScreenShot());
	}

	System.Collections.IEnumerator	DoScreenShot()
	{
		// Waiting for the end of the frame lets the frame and its UI finish rendering before the
		// pixels are read.
		yield return new WaitForEndOfFrame();

		if (ui)
			Camera.main.targetTexture = renderTexture;

		int width = renderTexture.width;
		int height = renderTexture.height;
		// Destroys the previous capture so that repeated shots don't pile up textures.
		if (tex)
			Destroy(tex);
		tex = new Texture2D(width, height, TextureFormat.RGB24, false);


		// ReadPixels reads from the active RenderTexture, so it must be set before the render and
		// the read.
		RenderTexture.active = renderTexture;
		cam.Render();

		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();

		RenderTexture.active = null;

		gameObject.SetActive(false);

		if (ui)
			Camera.main.targetTexture = null;

		ready = true;
	}

	public void ShareScreenShot()
	{
		if (ready) {
			// Restores the time scale saved by either DoScreenShot method.
			Time.timeScale = timeScale;
			NPBinding.Sharing.ShareImage ("RambleBoom\n" + androidLink + "\n" + iosLink, tex, null, null);
		} else
			Invoke ("ShareScreenShot", 0.1f);
	}

	public void DoScreenShotAfterDelay()
	{
		// Forces normal speed because Invoke runs on scaled time; with a time scale of 0 the 0.1 s
		// retry would never fire.
		timeScale = Time.timeScale;
		Time.timeScale = 1f;
		
		gameObject.SetActive (true);
		
		Invoke ("ShareScreenShot", 0.1f);
    }

	/// <summary>
	/// Saves the time scale and takes the capture after the delay, but doesn't share it.
	/// </summary>
	public void DoDeathScreenShotAfterDelay(float delay)
	{
		timeScale = Time.timeScale;

        Invoke ("Enable", delay);
	}

	void Enable(){
		gameObject.SetActive (true);
	}

	void DoNothing(eShareResult result){}
}
