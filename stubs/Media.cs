// Stand-ins for Unity's camera, sound and art: no rendering and no audio, only the values that the
// scripts read and write. Clips, sprites and materials are named blank placeholders.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float fieldOfView = 60;
        public static Camera main => Engine.Active<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
    }

    public static class Screen
    {
        public const int width = 1280, height = 720;
    }

    public class AudioClip : Object
    {
        public float length = 1;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        float endsAt = -1;
        public void Play() => endsAt = clip ? Time.time + clip.length : -1;
        /// <summary>True for the clip's length of game time after Play.</summary>
        public bool isPlaying => Time.time < endsAt;
    }

    public class Sprite : Object { }

    public class Material : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0, 0, 0);
        public static Color red => new Color(1, 0, 0);
        public static Color white => new Color(1, 1, 1);
        public override string ToString() => this.Equals(black) ? "black" : this.Equals(red) ? "red" : this.Equals(white) ? "white" : $"RGBA({r}, {g}, {b}, {a})";
    }
}
