// Stand-in for the Unity engine's value types, assets and services: not the engine, only the
// members that the scripts in src/ call. No renderer: a captured screen is a blank image.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 way = target - current;
            float distance = (float)Math.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            float part = maxDistanceDelta / distance;
            return current + new Vector3(way.x * part, way.y * part, way.z * part);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// Holds a size only: its pixels are blank.
    /// </summary>
    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }
        public int height { get; private set; }

        public byte[] EncodeToPNG()
        {
            MemoryStream png = new MemoryStream();
            // Writes all-zero pixels, a transparent black image of the texture's size, whereas
            // Unity encodes the texture's own pixels.
            new ImageWriter().WritePng(new byte[width * height * 4], width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, png);
            return png.ToArray();
        }

        /// <summary>
        /// Takes the size of a PNG or JPG image; false when the data is no image.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            // Reads only the image header for the size and keeps no pixels, whereas Unity's
            // LoadImage decodes the pixels into the texture.
            ImageInfo? info = ImageInfo.FromStream(new MemoryStream(data));
            if (info == null)
            {
                return false;
            }
            width = info.Value.Width;
            height = info.Value.Height;
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The pivot is ignored here, whereas Unity stores it on the sprite.
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public static class ScreenCapture
    {
        public static Texture2D CaptureScreenshotAsTexture()
        {
            return new Texture2D(Screen.width, Screen.height);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        /// <summary>
        /// Plays nothing; keeps the clip for the driver.
        /// </summary>
        public AudioClip playedOneShot { get; private set; }

        public void PlayOneShot(AudioClip clip)
        {
            playedOneShot = clip;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object value) && (bool)value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object value) ? (int)value : 0;
    }

    /// <summary>
    /// Only four keys exist in this stub, unlike Unity's full KeyCode list, so only these names
    /// parse as keys.
    /// </summary>
    public enum KeyCode
    {
        None,
        Escape,
        D,
        Y,
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => key == Engine.keyDown;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// max is excluded.
        /// </summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key) => prefs.TryGetValue(key, out object value) && value is int number ? number : 0;
        public static string GetString(string key) => prefs.TryGetValue(key, out object value) && value is string text ? text : "";
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Application
    {
        /// <summary>
        /// A folder under the system temp path, whereas Unity gives a per-application folder of its
        /// own choosing.
        /// </summary>
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "persistentDataPath");

        /// <summary>
        /// Does not end the process: the driver stops.
        /// </summary>
        public static void Quit()
        {
            Engine.quit = true;
        }

        /// <summary>
        /// No browser here: prints the address and keeps it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
            Engine.openedURL = url;
        }
    }

    public static class Screen
    {
        // A portrait phone.
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;

        /// <summary>
        /// The fullscreen argument is ignored here, whereas Unity applies it.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public class Display
    {
        public static Display[] displays = MainOnly();

        public bool active { get; private set; }

        internal static Display[] MainOnly() => new Display[] { new Display { active = true } };

        public void Activate()
        {
            active = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    public static class SceneManager
    {
        /// <summary>
        /// Tells whoever drives the engine which scene to build.
        /// </summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };

        internal static void Loaded(string sceneName) => sceneLoaded?.Invoke(new Scene { name = sceneName }, LoadSceneMode.Single);
        internal static void Reset() => sceneLoaded = null;
    }
}
