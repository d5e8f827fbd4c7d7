// Stand-in for the Unity engine's player loop: a host builds a scene's objects and then calls Frame
// once for each frame. Physics is not simulated; a host sends trigger messages itself.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>
        /// How far behind a due time a wait may fall and still count as over.
        /// </summary>
        const double slack = 0.0001;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
            public bool stopped;
        }

        class Call
        {
            public MonoBehaviour owner;
            public string methodName;
            public double dueAt;
            public float repeatRate;
            public bool cancelled;
        }

        /// <summary>The objects of the scene that is loaded, in the order they were made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Call> calls = new List<Call>();
        static int frameCount;

        public static GameObject Find(string name)
        {
            return objects.Find(gameObject => gameObject.name == name);
        }

        /// <summary>The key is down in the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        /// <summary>
        /// Unloads the scene: every object is deactivated, so its behaviours get OnDisable, then dropped.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                gameObject.SetActive(false);
            }
            objects.Clear();
            routines.Clear();
            calls.Clear();
        }

        /// <summary>
        /// One frame: Start for behaviours that have not started, Update, then the coroutines and
        /// invokes that are due. Waits count scaled time, so they stand still while timeScale is 0.
        /// </summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Running())
            {
                if (!behaviour.started && IsRunning(behaviour))
                {
                    behaviour.started = true;
                    behaviour.Message("Start", null);
                }
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour.started && IsRunning(behaviour))
                {
                    behaviour.Message("Update", null);
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.stopped && routine.frame < frameCount && Time.time + slack >= routine.resumeAt)
                {
                    routines.Remove(routine);
                    Step(routine);
                }
            }
            foreach (Call call in calls.ToArray())
            {
                if (!call.cancelled && Time.time + slack >= call.dueAt)
                {
                    if (call.repeatRate < 0)
                    {
                        call.cancelled = true;
                        calls.Remove(call);
                    }
                    else
                    {
                        call.dueAt += call.repeatRate;
                    }
                    call.owner.Message(call.methodName, null);
                }
            }
            keysDown.Clear();
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> running = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects.ToArray())
            {
                running.AddRange(gameObject.GetComponents<MonoBehaviour>());
            }
            return running;
        }

        static bool IsRunning(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeSelf && objects.Contains(behaviour.gameObject);
        }

        /// <summary>Runs the routine at once up to its first yield.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine();
            routine.owner = owner;
            routine.body = body;
            Step(routine);
        }

        static void Step(Routine routine)
        {
            bool going;
            try
            {
                going = routine.body.MoveNext();
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
                going = false;
            }
            if (going)
            {
                WaitForSeconds wait = routine.body.Current as WaitForSeconds;
                routine.frame = frameCount;
                routine.resumeAt = Time.time + (wait != null ? wait.seconds : 0);
                routines.Add(routine);
            }
        }

        internal static void StopCoroutines(GameObject gameObject, MonoBehaviour owner = null)
        {
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner.gameObject == gameObject && (owner == null || routine.owner == owner))
                {
                    routine.stopped = true;
                    routines.Remove(routine);
                }
            }
        }

        internal static void AddCall(MonoBehaviour owner, string methodName, float time, float repeatRate)
        {
            Call call = new Call();
            call.owner = owner;
            call.methodName = methodName;
            call.dueAt = Time.time + time;
            call.repeatRate = repeatRate;
            calls.Add(call);
        }

        internal static void CancelCalls(MonoBehaviour owner, string methodName)
        {
            foreach (Call call in calls.ToArray())
            {
                if (call.owner == owner && call.methodName == methodName)
                {
                    call.cancelled = true;
                    calls.Remove(call);
                }
            }
        }
    }
}
