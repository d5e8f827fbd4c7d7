// Stand-in for the Unity engine (namespace UnityEngine): only the members that src/ calls, and the
// player loop that a host drives one frame at a time. Unity is not rebuilt: nothing is rendered,
// simulated or heard, and there is no parenting, so local values equal world values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Num = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject gameObject in PlayerLoop.objects)
            {
                T found = gameObject.activeSelf ? gameObject.GetComponent<T>() : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Unity defers a destroy to the end of the frame, accepts a component (removing only it)
        /// and sends OnDestroy. This stub takes only a GameObject, since any other Object gives
        /// null here and throws. It deactivates the object at once, so its behaviours get
        /// OnDisable, and drops it from the scene without sending OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            gameObject.SetActive(false);
            PlayerLoop.objects.Remove(gameObject);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            PlayerLoop.StopCoroutines(gameObject, this);
        }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.AddCall(this, methodName, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.AddCall(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            PlayerLoop.CancelCalls(this, methodName);
        }

        static MethodInfo Method(Type type, string methodName)
        {
            string key = type.FullName + "." + methodName;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = method;
            }
            return method;
        }

        /// <summary>
        /// Calls a message by name, as the engine does: a script's exception is logged and play goes on.
        /// </summary>
        internal void Message(string methodName, object value)
        {
            MethodInfo method = Method(GetType(), methodName);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Message("Awake", null);
            }
            if (enabled && gameObject.activeSelf)
            {
                Message("OnEnable", null);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && active)
            {
                behaviour.Wake();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T)
                {
                    found.Add((T)(object)component);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Activation wakes and enables the object's behaviours; deactivation disables them and
        /// stops the object's coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                if (active)
                {
                    behaviour.Wake();
                }
                else if (behaviour.awoken && behaviour.enabled)
                {
                    behaviour.Message("OnDisable", null);
                }
            }
            if (!active)
            {
                PlayerLoop.StopCoroutines(this);
            }
        }

        /// <summary>
        /// Calls the method on every behaviour of the object that has it; an object without it
        /// takes no notice.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // Unity's SendMessage with no options requires a receiver and logs an error when no
            // behaviour has the method. This stub sends nothing and logs nothing in that case.
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                behaviour.Message(methodName, value);
            }
        }
    }

    public class Transform : Component
    {
        Num.Quaternion turn = Num.Quaternion.Identity;
        public Vector3 position;

        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Unity's rotation can also be set; this stub gives it only a getter.
        /// </summary>
        public Quaternion rotation
        {
            get { return new Quaternion(turn.X, turn.Y, turn.Z, turn.W); }
        }

        /// <summary>
        /// Angles in degrees from 0 to 360, applied about Z, then X, then Y, as the engine gives them.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                Num.Vector3 right = Num.Vector3.Transform(Num.Vector3.UnitX, turn);
                Num.Vector3 up = Num.Vector3.Transform(Num.Vector3.UnitY, turn);
                Num.Vector3 forward = Num.Vector3.Transform(Num.Vector3.UnitZ, turn);
                float x = MathF.Asin(Math.Clamp(-forward.Y, -1f, 1f));
                if (MathF.Abs(forward.Y) > 0.9999f)
                {
                    return Degrees(x, MathF.Atan2(-right.Z, right.X), 0);
                }
                return Degrees(x, MathF.Atan2(forward.X, forward.Z), MathF.Atan2(right.Y, up.Y));
            }
            set
            {
                turn = Euler(value);
            }
        }

        public Vector3 localEulerAngles
        {
            get { return eulerAngles; }
            set { eulerAngles = value; }
        }

        public void Translate(Vector3 translation)
        {
            position = position + Vector3.From(Num.Vector3.Transform(translation.ToNumerics(), turn));
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            turn = relativeTo == Space.World ? Euler(eulers) * turn : turn * Euler(eulers);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Num.Quaternion spin = Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(axis.ToNumerics()), angle * MathF.PI / 180f);
            position = point + Vector3.From(Num.Vector3.Transform((position - point).ToNumerics(), spin));
            turn = spin * turn;
        }

        /// <summary>
        /// Faces the target with world up as up, so the Z angle is 0.
        /// </summary>
        public void LookAt(Transform target)
        {
            Num.Vector3 direction = (target.position - position).ToNumerics();
            if (direction.Length() > 0)
            {
                direction = Num.Vector3.Normalize(direction);
                turn = Euler(Degrees(MathF.Asin(-direction.Y), MathF.Atan2(direction.X, direction.Z), 0));
            }
        }

        static Num.Quaternion Euler(Vector3 degrees)
        {
            float radians = MathF.PI / 180f;
            return Num.Quaternion.CreateFromYawPitchRoll(degrees.y * radians, degrees.x * radians, degrees.z * radians);
        }

        static Vector3 Degrees(float x, float y, float z)
        {
            return new Vector3(Repeat(x), Repeat(y), Repeat(z));
        }

        static float Repeat(float radians)
        {
            float degrees = radians * 180f / MathF.PI % 360f;
            return degrees < 0 ? degrees + 360f : Math.Abs(degrees);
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

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).ToNumerics().Length();
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            return current + (target - current) * (maxDistanceDelta / distance);
        }

        internal Num.Vector3 ToNumerics()
        {
            return new Num.Vector3(x, y, z);
        }

        internal static Vector3 From(Num.Vector3 v)
        {
            return new Vector3(v.X, v.Y, v.Z);
        }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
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
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }

        public override string ToString()
        {
            return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public enum Space
    {
        World,
        Self
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientLight;
    }

    public class Light : Component
    {
        public Color color;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    public class AudioListener : Behaviour
    {
    }

    public class Animator : Behaviour
    {
    }

    /// <summary>
    /// There is no sound device, so Play is heard by nobody; the clip, volume and loop stay set.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public void Play()
        {
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Unity's PlayerPrefs saves to disk and keeps values between runs, and also stores floats
        /// and strings. Here only ints are kept, in this dictionary, and they are gone when the
        /// process ends.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        /// <summary>Scaled time since the run began, which waits and invokes count.</summary>
        internal static double time;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return PlayerLoop.keysDown.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
