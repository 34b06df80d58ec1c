// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): a plain replacement that lets the
// game's scripts run outside Unity. It renders nothing; EngineLoop.Frame does the engine's frame:
// Start, Update and coroutines, with the private Unity messages found by reflection.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// EngineLoop and the engine classes below it are the stub's own replacement for Unity's player
    /// loop.
    /// </summary>
    public static class EngineLoop
    {
        internal static List<GameObject> Objects = new List<GameObject>();
        private static List<Routine> Routines = new List<Routine>();
        private static float GameTime;
        private static int FrameCount;

        private class Routine { public MonoBehaviour Owner; public IEnumerator Body; public float ResumeAt; public int Frame; }

        /// <summary>Empties the scene, as loading a new one would.</summary>
        public static void Reset() { Objects.Clear(); Routines.Clear(); }

        /// <summary>One frame: Start for behaviours that have not started, Update, then coroutines.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            GameTime += deltaTime;
            FrameCount++;
            List<MonoBehaviour> active = Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in active.Where(b => !b.Started)) { b.Started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in active) { Call(b, "Update"); }
            foreach (Routine r in Routines.ToArray())
            {
                if (Routines.Contains(r) && r.Frame < FrameCount && GameTime >= r.ResumeAt) { Step(r); }
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { Owner = owner, Body = body };
            Routines.Add(r);
            Step(r);
        }

        internal static void StopRoutines(MonoBehaviour owner) { Routines.RemoveAll(r => r.Owner == owner); }

        private static void Step(Routine r)
        {
            if (!r.Body.MoveNext()) { Routines.Remove(r); return; }
            WaitForSeconds wait = r.Body.Current as WaitForSeconds;
            r.ResumeAt = GameTime + (wait != null ? wait.Seconds : 0);
            r.Frame = FrameCount;
        }

        internal static void Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) { m.Invoke(target, args); }
        }
    }

    public class Object
    {
        public string name;

        public static void DestroyObject(Object obj)
        {
            GameObject go = obj as GameObject;
            // Only a GameObject is removed here, and at once, with its coroutines stopped and
            // OnDestroy called. Unity also destroys a component passed to it, and it waits until
            // the end of the frame to destroy anything.
            if (go == null || !EngineLoop.Objects.Remove(go)) { return; }
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
            {
                b.StopAllCoroutines();
                EngineLoop.Call(b, "OnDestroy");
            }
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any tag is accepted in this stub, while Unity throws when a tag is set that the project
        /// does not define.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        private List<Component> Components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform in this stub, whereas Unity gives a new GameObject
            // a plain Transform.
            transform = AddComponent<RectTransform>();
            EngineLoop.Objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            Components.Add(c);
            if (c is MonoBehaviour) { EngineLoop.Call(c, "Awake"); }
            return c;
        }

        public T GetComponent<T>() { return Components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return Components.OfType<T>().ToArray(); }

        public void SendMessage(string methodName, object value)
        {
            // A message that no behaviour handles is dropped silently, while Unity by default logs
            // an error when there is no receiver.
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) { EngineLoop.Call(b, methodName, value); }
        }

        public static GameObject Find(string name) { return EngineLoop.Objects.FirstOrDefault(o => o.activeSelf && o.name == name); }
        public static GameObject FindGameObjectWithTag(string tag) { return EngineLoop.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool Started;
        public void StartCoroutine(IEnumerator routine) { EngineLoop.StartRoutine(this, routine); }
        public void StopAllCoroutines() { EngineLoop.StopRoutines(this); }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin, anchorMax, pivot, anchoredPosition, sizeDelta;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public enum TextureWrapMode { Repeat, Clamp }

    /// <summary>Pixels kept row by row from the bottom, as Unity keeps them.</summary>
    public class Texture2D : Object
    {
        public int width, height;
        public TextureWrapMode wrapMode;
        private Color[] Pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            Pixels = new Color[width * height];
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Color[] block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) { block[j * blockWidth + i] = Pixels[(y + j) * width + x + i]; }
            return block;
        }

        public void SetPixels(Color[] colors) { colors.CopyTo(Pixels, 0); }

        // Unity uploads the pixels to the GPU here; there is none.
        public void Apply() { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("Play " + clip.name); }
    }

    public class MeshRenderer : Component { public int sortingOrder; }

    public class TextMesh : Component { public string text; }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static string OpenedURL;

        public static void LoadLevel(string name)
        {
            // Only the name is kept and logged; the objects of the current scene stay, where Unity
            // would unload them for the new scene.
            loadedLevelName = name;
            Debug.Log("Level loaded: " + name);
        }

        public static void OpenURL(string url)
        {
            OpenedURL = url;
            Debug.Log("Open URL: " + url);
        }
    }

    public static class Time { public static float deltaTime; }

    public class WaitForSeconds
    {
        public float Seconds;
        public WaitForSeconds(float seconds) { Seconds = seconds; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }

    public class Button : Component { public bool interactable = true; }

    public class RawImage : Component
    {
        public Texture2D texture;
        public float alpha = 1;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }

        public void SetNativeSize() { rectTransform.sizeDelta = new Vector2(texture.width, texture.height); }

        // Unity fades over the duration; the stand-in keeps only the alpha it fades to.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { this.alpha = alpha; }
    }
}
