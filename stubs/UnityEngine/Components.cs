/*
 * Stand-in for the Unity engine's built-in components and assets. There is no renderer and no sound:
 * sprites are blank rectangles, and a sound or animation that starts is printed.
 */
using BigGustave;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// A real PNG of the texture's pixels, which are blank.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            return PngBuilder.Create(width, height, true).Save();
        }
    }

    public class Sprite : Object
    {
        Rect rect;
        float pixelsPerUnit;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { rect = rect, pixelsPerUnit = pixelsPerUnit };
        }

        internal Vector3 size { get { return new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0); } }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;

        /// <summary>
        /// The sprite's rectangle in world units, centred on the object's position.
        /// </summary>
        public Bounds bounds
        {
            get { return new Bounds(transform.position, sprite == null ? new Vector3() : sprite.size); }
        }
    }

    public class Camera : Component
    {
        public float orthographicSize;

        public static Camera main { get { return FindObjectOfType<Camera>(); } }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>
        /// For an orthographic camera: the screen's pixels span the camera's view; z is the distance
        /// in front of the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 at = transform.position;
            return new Vector3(at.x + (position.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                at.y + (position.y / Screen.height * 2 - 1) * orthographicSize, at.z + position.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen's size in pixels, set by the host.
        /// </summary>
        public static int width, height;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Host.Print("Sound: " + clip.name);
        }
    }

    public class Animator : Component
    {
        string state;
        int lastFrame = -2;

        /// <summary>
        /// Playing the state that was played the frame before goes on with it and starts nothing.
        /// </summary>
        public void Play(string stateName)
        {
            if (stateName != state || Host.frames > lastFrame + 1)
                Host.Print(gameObject.name + " plays " + stateName);
            state = stateName;
            lastFrame = Host.frames;
        }
    }
}
