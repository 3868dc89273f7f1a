// Stand-in for the Unity engine: the members of UnityEngine that src/ calls, and Engine, the host's
// side of it (the scene's objects and the frame), so that the game's scripts run outside Unity.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy keeps the prefab's name as it is, where Unity adds "(Clone)" to it.
            var copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in original.components)
            {
                // MemberwiseClone is shallow: a field that refers to another component of the
                // prefab, such as an AudioSource, still refers to the prefab's, where Unity points
                // such references at the copy's own components.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            Engine.objects.Add(copy);
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        virtual public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform = new Transform();
        public List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
        }

        public GameObject gameObject { get { return this; } }

        virtual public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        virtual public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        virtual public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        virtual public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            var received = false;
            foreach (var component in components.ToArray())
            {
                received |= Engine.Call(component, methodName, value);
            }
            // A missing receiver is written once per object and method until Clear, where Unity
            // logs an error on every such call.
            if (!received && options == SendMessageOptions.RequireReceiver && Engine.reported.Add((this, methodName)))
            {
                System.Console.Error.WriteLine("SendMessage " + methodName + " has no receiver on " + name + "!");
            }
        }

        public static GameObject FindWithTag(string tag)
        {
            // Any tag is accepted and no match gives null, where Unity throws for a tag not
            // defined in the project.
            return Engine.objects.Find(o => o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(o => o.tag == tag).ToArray();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        // There is no hierarchy here, so local and world coordinates are the same.
        public Vector3 localPosition { get { return position; } set { position = value; } }

        public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

        // Euler angles in degrees, turned about z, then x, then y, in the object's own space.
        virtual public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Turn(0, 1, 0, eulers.y) * Turn(1, 0, 0, eulers.x) * Turn(0, 0, 1, eulers.z);
        }

        virtual public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle));
        }

        static Quaternion Turn(float x, float y, float z, float degrees)
        {
            var half = degrees * System.Math.PI / 360;
            var s = (float)System.Math.Sin(half);
            return new Quaternion(x * s, y * s, z * s, (float)System.Math.Cos(half));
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

        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", x, y, z, w);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Input
    {
        public static bool GetButton(string buttonName)
        {
            // Any name counts as a button and one never held reads false, where Unity throws for a
            // name not set up in its input settings.
            return Engine.held.Contains(buttonName);
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Engine.nextLevel = name;
        }
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // There is no audio device, so a sound says that it plays.
    public class AudioSource : Component
    {
        virtual public void Play()
        {
            System.Console.WriteLine(gameObject.name + " plays its sound");
        }
    }

    public class Texture : Object
    {
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Collider : Component
    {
    }

    // The host's side: the scene's objects, the buttons held down, and the frame.
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static List<GameObject> destroyed = new List<GameObject>();
        public static HashSet<(GameObject, string)> reported = new HashSet<(GameObject, string)>();
        public static HashSet<string> held = new HashSet<string>();
        public static string level;
        public static string nextLevel;
        public static double time;
        static HashSet<Component> started = new HashSet<Component>();
        static List<Routine> routines = new List<Routine>();

        class Routine
        {
            public IEnumerator body;
            public string where;
            public double wake;
        }

        public static void Clear()
        {
            objects.Clear();
            destroyed.Clear();
            reported.Clear();
            started.Clear();
            routines.Clear();
        }

        // Start on each new component, then Update on each started one, then the coroutines whose
        // wait has passed; the objects destroyed in the frame leave the scene at its end.
        public static void Frame(float deltaTime)
        {
            foreach (var component in Components())
            {
                if (started.Add(component)) Call(component, "Start", null);
            }
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (var component in Components())
            {
                if (started.Contains(component)) Call(component, "Update", null);
            }
            foreach (var routine in routines.ToArray())
            {
                if (routine.wake <= time) Resume(routine);
            }
            Flush();
        }

        public static void Flush()
        {
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
        }

        static IEnumerable<Component> Components()
        {
            return objects.ToArray().SelectMany(o => o.components.ToArray());
        }

        // Calls the component's public method of that name, if it has one; an IEnumerator that it
        // returns runs as a coroutine. An exception is written to standard error.
        public static bool Call(Component component, string methodName, object value)
        {
            // GetMethod finds public methods only, where Unity's messages also reach private ones.
            var method = component.GetType().GetMethod(methodName);
            if (method == null) return false;
            var where = component.GetType().Name + "." + methodName + " on " + component.gameObject.name;
            try
            {
                var body = method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator;
                if (body != null) Resume(new Routine { body = body, where = where });
            }
            catch (TargetInvocationException e)
            {
                Report(where, e.InnerException);
            }
            return true;
        }

        static void Resume(Routine routine)
        {
            routines.Remove(routine);
            try
            {
                if (!routine.body.MoveNext()) return;
            }
            catch (System.Exception e)
            {
                Report(routine.where, e);
                return;
            }
            var wait = routine.body.Current as WaitForSeconds;
            routine.wake = time + (wait == null ? 0 : wait.seconds);
            routines.Add(routine);
        }

        static void Report(string where, System.Exception e)
        {
            System.Console.Error.WriteLine(where + ": " + e.GetType().Name + ": " + e.Message);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
