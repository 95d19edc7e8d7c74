// A stand-in for the parts of the Unity engine that the game's scripts call; it is not Unity.
// Objects, components and the frame loop behave as Unity does where the scripts rely on it.
// The start (start/Host.cs) is the host: it builds each scene's objects and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Takes effect at the end of the frame; null is ignored.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.doomed.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }

        /// <summary>
        /// Copies the object with its children into the scene as "Name(Clone)". Each component is
        /// made anew with its public fields copied, and references into the original's own
        /// hierarchy point at the copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy((GameObject)original, null, copies);
            foreach (var pair in copies.Where(pair => pair.Key is Component))
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(pair.Key);
                    field.SetValue(pair.Value, value is Object inside && copies.ContainsKey(inside) ? copies[inside] : value);
                }
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            if (parent != null) copy.transform.SetParent(parent);
            foreach (Component component in original.components.Skip(1))
                copies[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copy.transform, copies);
            return copy;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(component => component.GetType().Name == type);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>Calls the method on every script of the object, enabled or not.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                script.Call(methodName, value);
        }

        /// <summary>Sees only active objects of the scene.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(found => found.name == name && found.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(found => found.tag == tag && found.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(string type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Calls the method after that much game time, also when the script was disabled
        /// meanwhile, but not once it or its object is gone.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(Tuple.Create(this, methodName, Time.time + time));
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method != null)
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        internal bool alive
        {
            get { return Engine.objects.Contains(gameObject) && gameObject.components.Contains(this); }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        /// <summary>The rotation as degrees from 0 to 360, in the order that Quaternion.Euler takes them.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                Quaternion q = rotation;
                float x = MathF.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1f, 1f));
                float y = MathF.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y));
                float z = MathF.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z));
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
        }

        static float Degrees(float radians)
        {
            return (radians * 180f / MathF.PI + 360f) % 360f;
        }

        public void SetParent(Transform parent)
        {
            this.parent = parent;
            parent.children.Add(this);
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }
    }

    /// <summary>The frame loop, which the start drives; not part of Unity's own surface.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>Set by the start: builds the objects of scene n.</summary>
        public static Action<int> buildScene;
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();

        /// <summary>Takes the object and its children out of the scene, to stand as a prefab.</summary>
        public static GameObject Prefab(GameObject root)
        {
            Remove(root);
            return root;
        }

        /// <summary>
        /// One frame: Start for scripts new to it, the input, then Update, the due Invokes and
        /// LateUpdate of enabled scripts on active objects; destroys and a scene load at its end.
        /// </summary>
        public static void Frame(Action input = null)
        {
            Time.time += Time.deltaTime;
            StartNew();
            input?.Invoke();
            Each("Update");
            foreach (var due in invokes.Where(due => due.Item3 <= Time.time + 0.001f).OrderBy(due => due.Item3).ToList())
            {
                invokes.Remove(due);
                if (due.Item1.alive) due.Item1.Call(due.Item2);
            }
            Each("LateUpdate");
            foreach (Object gone in doomed.ToList()) Remove(gone);
            doomed.Clear();
            if (Application.levelToLoad >= 0) Load(Application.levelToLoad);
        }

        /// <summary>The scene's objects go, but for those kept on load, and scene n is built.</summary>
        public static void Load(int scene)
        {
            Application.levelToLoad = -1;
            objects.RemoveAll(gone => !gone.kept);
            Application.loadedLevel = scene;
            Console.WriteLine("loads scene " + scene);
            buildScene?.Invoke(scene);
            StartNew();
        }

        static void Remove(Object gone)
        {
            if (gone is Component component)
                component.gameObject.components.Remove(component);
            else if (objects.Remove((GameObject)gone))
                foreach (Transform child in ((GameObject)gone).transform.children) Remove(child.gameObject);
        }

        static List<MonoBehaviour> Running()
        {
            return objects.Where(found => found.activeInHierarchy).SelectMany(found => found.components.OfType<MonoBehaviour>())
                .Where(script => script.enabled).ToList();
        }

        static void StartNew()
        {
            foreach (MonoBehaviour script in Running().Where(script => !script.started))
            {
                script.started = true;
                script.Call("Start");
            }
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour script in Running())
                if (script.started && script.enabled && script.alive && script.gameObject.activeInHierarchy) script.Call(message);
        }
    }
}
