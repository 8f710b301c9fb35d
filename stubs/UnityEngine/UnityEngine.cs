// A stand-in for the Unity engine: the members that src/ calls, and Engine.Step for one frame. No
// rendering, physics or sound output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Unlike Unity, where cloning an inactive object gives an inactive clone whose Awake waits
        /// for activation, every copy here is active and gets Awake at once; its Start follows on
        /// the next Engine.Step.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy is active: an inactive original stands in for a prefab, which is in no scene.
            GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            copy.components.Clear();
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (MonoBehaviour script in copy.components.OfType<MonoBehaviour>())
            {
                script.started = false;
                script.Call("Awake");
            }
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            // Removes the object at once; Unity defers destruction until after the current Update
            // loop.
            Engine.objects.Remove(obj);
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public bool activeInHierarchy => active;

        public void SetActive(bool value)
        {
            // Only sets the flag: Unity would also call OnEnable or OnDisable and take parents
            // into account for activeInHierarchy.
            active = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.active && o.tag == tag);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
            {
                script.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Scripts keep Awake, Start, Update and their messages private, so they are found by name.
        internal void Call(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();

        public static void Step(float deltaTime, KeyCode? down = null, KeyCode? up = null)
        {
            Time.deltaTime = deltaTime;
            Input.down = down;
            Input.up = up;
            List<MonoBehaviour> scripts = objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (objects.Contains(script.gameObject) && script.gameObject.active)
                {
                    script.Call("Update");
                }
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up => new Vector2(0, 1);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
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

        public static Vector3 left => new Vector3(-1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Only stored: nothing here moves the Transform or applies gravity, as Unity's physics
        /// would.
        /// </summary>
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Component
    {
        Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value ? 1 : 0;
        }

        public bool GetBool(string name) => GetFloat(name) != 0;

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public float GetFloat(string name) => parameters.GetValueOrDefault(name);
    }

    public class AudioSource : Component
    {
        public float pitch = 1;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Stays true until Stop, whereas Unity's isPlaying turns false when a non-looping clip
            // ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public enum KeyCode
    {
        Space
    }

    public static class Input
    {
        internal static KeyCode? down;
        internal static KeyCode? up;

        public static bool GetKeyDown(KeyCode key) => down == key;

        public static bool GetKeyUp(KeyCode key) => up == key;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    /// <summary>
    /// Keeps its ints as "key=value" lines in the file at path, so that they outlive a run.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";

        static Dictionary<string, int> Load()
        {
            if (!File.Exists(path))
            {
                return new Dictionary<string, int>();
            }
            return File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        }

        static void Save(Dictionary<string, int> prefs)
        {
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Load().GetValueOrDefault(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Load();
            prefs[key] = value;
            Save(prefs);
        }

        public static void DeleteKey(string key)
        {
            Dictionary<string, int> prefs = Load();
            prefs.Remove(key);
            Save(prefs);
        }
    }

    public class ContextMenuAttribute : Attribute
    {
        public ContextMenuAttribute(string itemName)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;

        public GameObject[] GetRootGameObjects() => Engine.objects.ToArray();
    }

    public static class SceneManager
    {
        // The host hands in what builds a scene by its name; the stand-in holds no scene of its own.
        public static Action<string> builder;
        static string active;

        public static Scene GetActiveScene() => new Scene { name = active };

        /// <summary>
        /// Loads at once, destroying each object not marked by DontDestroyOnLoad and building the
        /// new scene; Unity finishes LoadScene in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject obj in Engine.objects.Where(o => !o.kept).ToList())
            {
                Object.Destroy(obj);
            }
            active = sceneName;
            builder(sceneName);
        }
    }
}
