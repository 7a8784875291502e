// Stand-in for the Unity engine: sound, sprites, particles, 2D physics and the immediate-mode GUI,
// drawn as plain stand-ins (nothing is played, drawn or simulated).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
    }

    public class Sprite : Object { }

    public class ParticleSystem : Component
    {
        public Color startColor;
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
    }

    /// <summary>No physics runs: no trigger is raised by itself.</summary>
    public class Collider2D : Behaviour { }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        public static int depth;
        public static void Label(Rect position, string text, GUIStyle style) { }
    }
}
