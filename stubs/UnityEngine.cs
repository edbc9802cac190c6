// Stand-in for the Unity engine's object model (UnityEngine): not Unity, only the members that the
// scripts of src/ call, doing their work in the plainest way. The frame loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public static GameObject Instantiate(GameObject original)
        {
            return original.Clone();
        }

        /// <summary>A copy at a world position under parent; the rotation is not kept.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject copy = original.Clone();
            copy.transform.position = position;
            copy.transform.parent = parent;
            return copy;
        }

        /// <summary>Every T on the active objects of the current scene.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool inScene;
        bool active = true;

        public GameObject(string name) : this(name, true)
        {
        }

        /// <summary>A prefab (inScene false) is not in the scene: nothing updates, shows or hits it.</summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            Attach(new Transform());
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = Attach((Component)Activator.CreateInstance(type));
            if (inScene)
            {
                Engine.Awake(component);
            }
            return component;
        }

        Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>A copy in the scene with a copy of every component; then Awake runs.</summary>
        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name + "(Clone)", true) { tag = tag, active = active };
            copy.components.Clear();
            foreach (Component component in components)
            {
                copy.Attach(component.Copy());
            }
            foreach (Component component in copy.components)
            {
                Engine.Awake(component);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    /// <summary>
    /// Keeps the world position and scale of its object. Setting parent keeps the world position, as
    /// in Unity; a parent's later moves don't carry its children along.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
        /// <summary>The direction the object faces, set by LookAt.</summary>
        public Vector3 forward = new Vector3(0, 0, 1);

        public void LookAt(Vector3 worldPosition)
        {
            forward = (worldPosition - position).normalized;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.coroutines.RemoveAll(c => c.routine == routine);
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class MeshRenderer : Behaviour
    {
        public Material material = new Material();

        internal override Component Copy()
        {
            MeshRenderer copy = (MeshRenderer)base.Copy();
            copy.material = new Material { color = material.color };
            return copy;
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        internal override Component Copy()
        {
            Animator copy = (Animator)base.Copy();
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }

    /// <summary>A speaker stand-in: Play writes one line naming its object.</summary>
    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Console.WriteLine("(sound: " + gameObject.name + ")");
        }
    }

    /// <summary>Its box is the object's position ± scale / 2.</summary>
    public class BoxCollider : Component
    {
    }

    public static class Resources
    {
        /// <summary>The art is missing: every name gives a blank placeholder prefab of that name.</summary>
        public static T Load<T>(string path) where T : Object
        {
            return Engine.Prefab(path) as T;
        }
    }

    /// <summary>A top-down camera: the mouse's (x, y) is the world's (x, z).</summary>
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, 100, position.y), new Vector3(0, -1, 0));
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>
        /// For the camera's downward rays: the hit is the box whose footprint holds the ray and
        /// whose top is highest.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float top = float.NegativeInfinity;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                Vector3 p = box.transform.position;
                Vector3 s = box.transform.localScale;
                if (Math.Abs(ray.origin.x - p.x) <= s.x / 2 && Math.Abs(ray.origin.z - p.z) <= s.z / 2 && p.y + s.y / 2 > top)
                {
                    top = p.y + s.y / 2;
                    hit.transform = box.transform;
                }
            }
            return hit.transform != null;
        }
    }

    public static class Mathf
    {
        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }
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

        public Vector3 normalized => this * (1 / (float)Math.Sqrt(x * x + y * y + z * z));

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString()
        {
            return FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color yellow => new Color(1, 1, 0, 1);
    }
}
