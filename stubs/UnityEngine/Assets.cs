// Stand-in of the Unity engine (headless): assets, audio, camera and renderers as plain value holders;
// nothing is played or drawn.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    // A blank sprite: one unit square (100x100 pixels at 100 pixels per unit).
    public class Sprite : Object
    {
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(1f, 1f, 0f)); } }
    }

    public class AudioClip : Object
    {
        public float length { get { return 0f; } }
    }

    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

        public byte[] bytes { get { return m_Bytes; } }
        public string text { get { return WWW.Decode(m_Bytes); } }
        public override string ToString() { return text; }
    }

    // Keeps its state; a clip stops when its length (0 for the blank clips) has passed.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        [NonSerialized] private bool playing;
        [NonSerialized] private float startedAt;

        public bool isPlaying { get { return playing && clip != null && Time.time < startedAt + clip.length; } }

        public void Play()
        {
            playing = true;
            startedAt = Time.time;
        }

        public void Stop() { playing = false; }
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        // The camera rendering at this moment; as in Unity, null outside rendering (always, here).
        public static Camera current { get { return null; } }

        // An orthographic camera maps the screen onto 2*orthographicSize world units of height around its
        // position; a perspective one maps screen pixels to world units one to one.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            if (!orthographic) return p;
            float unitsPerPixel = 2f * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unitsPerPixel, c.y + (p.y - Screen.height / 2f) * unitsPerPixel, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            if (!orthographic) return p;
            float pixelsPerUnit = Screen.height / (2f * orthographicSize);
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * pixelsPerUnit + Screen.width / 2f, (p.y - c.y) * pixelsPerUnit + Screen.height / 2f, p.z - c.z);
        }
    }

    public class Renderer : Component
    {
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(LocalSize, transform.localScale)); } }

        internal virtual Vector3 LocalSize { get { return Vector3.zero; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;

        internal override Vector3 LocalSize { get { return sprite != null ? sprite.bounds.size : Vector3.zero; } }
    }

    // Reads file:// URLs and plain paths from disk at once; network URLs fail with an error.
    public class WWW
    {
        public WWW(string url)
        {
            string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url;
            if (url.Contains("://") && !url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                error = "Cannot connect to destination host (no network in the headless player)";
            }
            else if (!File.Exists(path))
            {
                error = "Couldn't open file " + path;
            }
            else
            {
                bytes = File.ReadAllBytes(path);
            }
        }

        public bool isDone { get { return true; } }
        public string error { get; }
        public byte[] bytes { get; } = new byte[0];
        public string text { get { return Decode(bytes); } }

        internal static string Decode(byte[] data)
        {
            using (var reader = new StreamReader(new MemoryStream(data), Encoding.UTF8, true)) return reader.ReadToEnd();
        }
    }
}
