// Stand-in for the Unity engine (UnityEngine): a tree of GameObjects and their components, and the
// engine services that the game calls. Nothing is drawn or heard; the host (examples/Host) plays Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        bool destroyed;

        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;

        public static void Destroy(Object obj)
        {
            // Takes effect at once here, while Unity destroys the object only after the current
            // frame's updates.
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                go.transform.SetParent(null);
                foreach (Component c in go.components) c.destroyed = true;
            }
        }

        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Clone((GameObject)(Object)original);

        static GameObject Clone(GameObject original)
        {
            // The copy gets fresh components with default values, while Unity's Instantiate copies
            // their serialized fields.
            GameObject copy = new GameObject(original.name, original.components.Select(c => c.GetType()).ToArray());
            copy.SetActive(original.activeSelf);
            foreach (Transform child in original.transform) Clone(child.gameObject).transform.SetParent(copy.transform);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            foreach (Type type in components)
                if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
        }

        /// <summary>
        /// Only sets the flag, while Unity also calls OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type));

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        Component Attach(Component component)
        {
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position;
        public Vector3 localScale = Vector3.one;

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
                if ((found = found.children.FirstOrDefault(c => c.name == part)) == null) return null;
            return found;
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class Animator : Component
    {
        public void Play(string stateName)
        {
        }
    }

    public class AudioSource : Component
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound " + clip.name);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
    }

    public static class Application
    {
        /// <summary>
        /// Always true here, while Unity gives true only inside the Editor.
        /// </summary>
        public static bool isEditor => true;
        public static string bundleIdentifier = "com.example.fruitgarden";
    }

    /// <summary>
    /// Kept as key=value lines in PlayerPrefs.txt in the working directory.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, string> Read() => !File.Exists(FileName) ? new Dictionary<string, string>()
            : File.ReadAllLines(FileName).Select(line => line.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0].Trim(), p => p[1].Trim());

        public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, string> all = Read();
            all[key] = value.ToString();
            File.WriteAllLines(FileName, all.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    /// <summary>
    /// Loads from the Resources folder beside the program. No art ships: a sprite or clip is a blank named after its path.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// A layout: a line for each object, its path under the root and its components, e.g. "Frame/Button-Rate Button".
        /// </summary>
        public static Object Load(string path)
        {
            GameObject root = new GameObject(Path.GetFileName(path), typeof(RectTransform));
            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")))
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                Transform node = root.transform;
                foreach (string part in words[0].Split('/'))
                {
                    Transform child = node.Find(part);
                    if (child == null)
                    {
                        child = new GameObject(part, typeof(RectTransform)).transform;
                        child.SetParent(node);
                    }
                    node = child;
                }
                foreach (string component in words.Skip(1))
                    node.gameObject.AddComponent(Type.GetType("UnityEngine." + component) ?? Type.GetType("UnityEngine.UI." + component));
            }
            return root;
        }

        public static T Load<T>(string path) where T : Object, new()
        {
            // Any other type gives a blank for any path, never null, while Unity gives null when
            // nothing is there.
            if (typeof(T) != typeof(TextAsset)) return new T { name = path };
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            file = Directory.GetFiles(Path.GetDirectoryName(file), Path.GetFileName(file) + ".*").FirstOrDefault();
            return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
        }
    }
}
