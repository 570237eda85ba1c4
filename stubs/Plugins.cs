// Stand-ins for the smaller plug-ins the scripts call: Google Analytics, native sharing and the UI shadow.
// They do nothing real and print what they were asked to do.
using UnityEngine;
using UnityEngine.UI;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogScreen(string title) { Debug.Log("Analytics: screen " + title); }
}

public class ModifiedShadow : Shadow
{
}

namespace VoxelBusters.NativePlugins
{
    public enum eShareResult { CLOSED }

    public delegate void SharingCompletion(eShareResult result);

    public class Sharing
    {
        public void ShareImage(string message, Texture2D texture, string[] excludedOptions, SharingCompletion onCompletion)
        {
            Debug.Log("Share: \"" + message.Replace("\n", " ") + "\" with a " + texture.width + "x" + texture.height + " image");
        }
    }

    public static class NPBinding
    {
        public static readonly Sharing Sharing = new Sharing();
    }
}
