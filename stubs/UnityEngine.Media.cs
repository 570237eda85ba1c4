// Stand-in for Unity's renderers, cameras, textures, animation, particles, audio and gizmos.
// They draw and play nothing: they hold their values, and audio prints what it plays.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect = 16f / 9f;
        public RenderTexture targetTexture;

        public static Camera main
        {
            get { return Engine.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>(); }
        }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            // Ignores the camera's rotation and projection mode and returns the input z as the
            // world z, where Unity treats it as a distance in front of the camera.
            return new Vector3(c.x + (p.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (p.y - 0.5f) * 2 * orthographicSize, p.z);
        }

        public void Render() { }
    }

    public class RenderTexture : Object
    {
        public static RenderTexture active;
        public int width, height;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; }
        /// <summary>
        /// Copies no pixels here; Unity reads them from the active render texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Sprite : Object
    {
        public Bounds bounds;
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { }
        public void SetTrigger(string name) { }
        public void Play(int stateNameHash) { }
    }

    public class ParticleSystem : Component
    {
        public int particleCount;
        public void Emit(int count) { particleCount += count; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool playOnAwake = true;
        public void PlayOneShot(AudioClip clip) { Debug.Log("Audio: play " + clip.name + (mute ? " (muted)" : "")); }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class Canvas : Behaviour
    {
        public static void ForceUpdateCanvases() { }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
