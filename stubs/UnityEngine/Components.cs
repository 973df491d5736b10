// Stand-in for the Unity engine, written from the callers in src/: what the scripts show and play.
// The screen and the speakers are lines on standard output; there is no art and no sound.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class SpriteRenderer : Renderer { }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class TextMesh : Component
    {
        string shown;
        public string text
        {
            get => shown;
            set { shown = value; Console.WriteLine(name + ": " + value); }
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { if (clip != null) Console.WriteLine("play " + clip.name); }
        public void Stop() { if (clip != null) Console.WriteLine("stop " + clip.name); }
    }

    // One clip event, set by the scene: eventFunction is sent once the object has lived eventTime seconds.
    public class Animator : Behaviour
    {
        public string eventFunction;
        public float eventTime;
        internal bool fired;
    }

    // Orthographic, half-height 5 world units on the 800 x 480 screen.
    public class Camera : Behaviour
    {
        const float PixelsPerUnit = 48;

        public static Camera main => (Camera)FindObjectOfType(typeof(Camera));

        public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = ScreenToWorldPoint(new Vector3(position.x, position.y, 0)) };

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) / PixelsPerUnit, c.y + (position.y - Screen.height / 2f) / PixelsPerUnit, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var c = transform.position;
            return new Vector3((position.x - c.x) * PixelsPerUnit + Screen.width / 2f, (position.y - c.y) * PixelsPerUnit + Screen.height / 2f, position.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position) =>
            ScreenToWorldPoint(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 480;
    }
}
