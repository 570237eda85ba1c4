// Stand-in for UnityEngine.SceneManagement and UnityEngine.Events: scenes are the code that the
// host registers with Engine.AddScene; events are plain lists of listeners.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal int index;
        public bool allowSceneActivation = true;
        public bool isDone;
        public float progress;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene, buildIndex = Engine.activeIndex }; }

        public static void LoadScene(string name, LoadSceneMode mode = LoadSceneMode.Single) { LoadScene(Engine.SceneIndex(name), mode); }

        public static void LoadScene(int index, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Engine.LoadScene(index, mode == LoadSceneMode.Additive);
        }

        public static AsyncOperation LoadSceneAsync(string name)
        {
            // Unlike Unity, nothing loads over time: the scene loads whole at the end of the first
            // frame that allows activation.
            return Engine.pendingAsync = new AsyncOperation { index = Engine.SceneIndex(name) };
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}
