// Stand-in for the Unity engine (UnityEngine.dll), which can't be had here. It holds only the
// members that the scripts in src/ call, plus the state that a host sets to drive them (see
// example/). It renders nothing: GUI calls print their text.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Unlike Unity, where a destroyed object also tests false, this is false only for null.
        /// </summary>
        public static implicit operator bool(Object o) => (object)o != null;

        // Copies the object, its name, tag and components, into the scene.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }

        public static void Destroy(Object o)
        {
            // Only a component is removed, and at once. Unity also destroys GameObjects, and does
            // so at the end of the frame.
            if (o is Component component)
                component.gameObject.components.Remove(component);
        }
    }

    public class GameObject : Object
    {
        // The loaded scene: each new GameObject goes into it; a host clears it to load a level.
        public static List<GameObject> scene = new List<GameObject>();

        public string name, tag;
        public Transform transform;
        public List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        public GUITexture guiTexture => (GUITexture)GetComponent(typeof(GUITexture));
        public static GameObject Find(string name) => scene.Find(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => scene.Find(g => g.tag == tag);

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        // This object first, then down its children.
        public Component GetComponentInChildren(Type type)
        {
            var found = GetComponent(type);
            foreach (var child in scene)
                if (found == null && ReferenceEquals(child.transform.parent, transform))
                    found = child.GetComponentInChildren(type);
            return found;
        }

        // Calls the method, private ones too, on each component that has it.
        public void SendMessage(string methodName, object value = null)
        {
            // Every component is searched, and nothing is reported when none has the method.
            // Unity's SendMessage logs an error by default when there is no receiver.
            foreach (var component in components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;
        public GUIText guiText => (GUIText)GetComponent(typeof(GUIText));
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponentInChildren(Type type) => gameObject.GetComponentInChildren(type);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;

        public Transform Find(string name) =>
            GameObject.scene.Find(g => ReferenceEquals(g.transform.parent, this) && g.name == name)?.transform;
    }

    public class MonoBehaviour : Component { }

    public class Light : Component { }

    public class GUIText : Component { public string text; }

    public class GUITexture : Component
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public class Animator : Component
    {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion { }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color cyan => new Color(0, 1, 1, 1);
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float w, float h) { this.x = x; this.y = y; width = w; height = h; }
    }

    public enum TextAnchor { UpperLeft, UpperCenter }

    public class RectOffset { public int top; }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public RectOffset padding = new RectOffset();
    }

    public static class GUI
    {
        /// <summary>
        /// This prints the text and ignores position and style, where Unity draws a box.
        /// </summary>
        public static void Box(Rect position, string text, GUIStyle style) => Console.WriteLine(text);

        // True when this frame's click lies inside the button.
        public static bool Button(Rect position, string text)
        {
            Console.WriteLine("[" + text + "]");
            return Input.click is Vector3 p && p.x >= position.x && p.x < position.x + position.width
                && p.y >= position.y && p.y < position.y + position.height;
        }
    }

    public static class Screen { public static int width = 800, height = 600; }

    public static class Time
    {
        /// <summary>
        /// deltaTime is a fixed 1/60 here, while Unity measures each frame's time.
        /// </summary>
        public static float deltaTime = 1f / 60, timeSinceLevelLoad;
    }

    public enum KeyCode { U, J, Y, Return }

    // Keys and buttons held this frame and the one before, by name; axes; a click in GUI coordinates.
    public static class Input
    {
        public static HashSet<string> held = new HashSet<string>(), heldBefore = new HashSet<string>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3? click;

        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !heldBefore.Contains(key.ToString());
        public static bool GetButton(string name) => held.Contains(name);
        public static float GetAxis(string name) => axes.TryGetValue(name, out var value) ? value : 0;
    }

    public static class Mathf
    {
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static float value => (float)generator.NextDouble();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string loadedLevelName;

        /// <summary>
        /// This only records the name, and the host must build the level; Unity loads it itself.
        /// </summary>
        public static void LoadLevel(string name) => loadedLevelName = name;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory and last for one run, unlike Unity, which saves them to disk.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
    }
}
