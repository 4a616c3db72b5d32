// Stand-in for Unity's services and value-only components (UnityEngine, UnityEngine.UI): time, input,
// screen, scene loading, resources, logging, layers, and renderers, audio, colliders and UI that only
// hold values. Nothing is drawn or heard: what would play or open is logged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)Host.time;
        public static float deltaTime => Host.deltaTime;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch { public TouchPhase phase; public Vector2 deltaPosition; }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButtonDown;
        /// <summary>
        /// This is always 0 in this stub, unlike Unity, which counts the touches on the screen.
        /// </summary>
        public static int touchCount => 0;
        public static bool GetMouseButtonDown(int button) => mouseButtonDown;
        public static Touch GetTouch(int index) => throw new ArgumentException("no touches here");
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed in this stub, unlike Unity, which reports the real display.
        /// </summary>
        public static int width = 1000, height = 1600;
        public static ScreenOrientation orientation;
    }

    public static class Application
    {
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "surf-game");
        public static int loadedLevel => Host.loadedLevel;
        public static void LoadLevel(int index) => Host.pendingLevel = index;
        public static void LoadLevel(string name) => Host.pendingLevel = Host.SceneIndex(name);
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        // No renderer here: the capture is a blank image under the file name given.
        public static void CaptureScreenshot(string fileName)
        {
            Directory.CreateDirectory(persistentDataPath);
            File.WriteAllBytes(Path.Combine(persistentDataPath, fileName), new byte[0]);
            Debug.Log("screenshot saved " + fileName);
        }
    }

    public static class Debug
    {
        public static readonly List<string> history = new List<string>();
        public static void Log(object message) { history.Add(message + ""); Console.WriteLine(message); }
        public static void LogError(object message) => Log("error: " + message);
    }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Overlay", "Snapshot", "Wave", "PickUp" };
        public static int NameToLayer(string name) => Array.IndexOf(names, name);
    }

    // Placeholders under Resources/ beside the build: a .prefab gives a blank model (one child with a
    // MeshRenderer), a .png a Sprite, a .txt a TextAsset.
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path, Type type) => Load(path) is Object o && type.IsInstanceOfType(o) ? o : null;

        public static Object Load(string path)
        {
            if (cache.TryGetValue(path, out var found)) return found;
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            string name = Path.GetFileName(path);
            switch (Path.GetExtension(file))
            {
                case ".prefab":
                    return cache[path] = Host.Prefab(() =>
                    {
                        var model = new GameObject(name);
                        new GameObject("mesh").AddComponent<MeshRenderer>().transform.parent = model.transform;
                        return model;
                    });
                case ".png": return cache[path] = new Sprite { name = name };
                default: return cache[path] = new TextAsset { name = name, text = File.ReadAllText(file) };
            }
        }
    }

    public class TextAsset : Object { public string text; }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Material : Object { public Color color = Color.white; }
    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        /// <summary>
        /// This does nothing in this stub, unlike Unity, which recomputes the normals from the
        /// vertices.
        /// </summary>
        public void RecalculateNormals() { }
    }

    public class Renderer : Component { public Material material = new Material(); }
    public class MeshRenderer : Renderer { }
    public class TrailRenderer : Renderer { public float startWidth, endWidth, time; }
    public class MeshFilter : Component { public Mesh mesh = new Mesh(); }

    public class Camera : Behaviour
    {
        /// <summary>
        /// This gives the first Camera of any tag, unlike Unity, which returns only an enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => (Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrDefault();
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => Debug.Log(gameObject.name + " animator trigger " + name);
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public void PlayOneShot(AudioClip clip, float volumeScale) => Debug.Log("play " + clip.name);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("play " + clip.name);
    }

    // A trigger box of the given size around the object's position (rotation and scale left out).
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
                && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
                && Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { public Sprite sprite; }
}

namespace UnityScript.Lang
{
    // Stand-in for UnityScript's built-in functions.
    public static class UnityBuiltins
    {
        public static int parseInt(float value) => (int)value;
    }
}
