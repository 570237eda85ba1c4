/*
 * Scene-switching helpers for UI events and a restart key. Each synchronous load first resets
 * Time.timeScale to 1 and saves PlayerPrefs, so a paused game is not frozen in the next scene and
 * pending preference writes reach storage. previousMode is static and survives scene loads, so the
 * next scene can read which mode was just left.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour
{

    public KeyCode KeyRestart;
    public static Enums.GameMods previousMode = Enums.GameMods.Null;

    public void loadByString(string name)
    {
        Time.timeScale = 1;
        PlayerPrefs.Save();
        SceneManager.LoadScene(name);
    }

    public void loadByInt(int n)
    {
        Time.timeScale = 1;
        PlayerPrefs.Save();
        SceneManager.LoadScene(n);
    }

    public void reloadLevel()
    {
        Time.timeScale = 1;
        PlayerPrefs.Save();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void AddScene(string name)
    {
        Time.timeScale = 1;
        PlayerPrefs.Save();
        SceneManager.LoadScene(name, LoadSceneMode.Additive);
    }
   
    public void Test(string name)
    {
        // Starting the coroutine by name passes name as its single argument.
        StartCoroutine( "AsynchronousLoad" , name);
    }

    System.Collections.IEnumerator AsynchronousLoad(string scene)
    {
        yield return null;

        AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
        // With activation held back, Unity stops the load at progress 0.9 and isDone stays false
        // until allowSceneActivation is set.
        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            // [0, 0.9] > [0, 1]
            float progress = Mathf.Clamp01(ao.progress / 0.9f);
            // For example, a progress of 0.45 is shown as 50%.
            Debug.Log("Loading progress: " + (progress * 100) + "%");

            // Loading completed
            if (ao.progress == 0.9f)
            {
                Debug.Log("Press a key to start");
                // The scene activates only in a frame where some key is held after loading reaches
                // 0.9; the loop then keeps yielding until isDone.
                if (Input.anyKey)
                {
                    ao.allowSceneActivation = true;
                }
            }

            yield return null;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyRestart))
        {
            reloadLevel();
        }
    }

    public void Quit()
    {
        PlayerPrefs.Save();
        Application.Quit();
    }
}
