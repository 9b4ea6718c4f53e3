// A plain stand-in for the Unity engine: the scene and the frame loop that the player runs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<(IEnumerator routine, double until)> waiting = new List<(IEnumerator, double)>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
        static double time;

        // Every object in the scene, active or not.
        public static IReadOnlyList<GameObject> Scene => scene;

        // Starts an empty scene, with no key held, as when the player loads one.
        public static void NewScene()
        {
            scene.Clear();
            waiting.Clear();
            started.Clear();
            touching.Clear();
            time = 0;
            Input.NextFrame(new KeyCode[0], 0, 0);
            Cursor.visible = true;
        }

        // One frame: physics and triggers, then Start and Update, then the coroutines whose wait is over.
        public static void RunFrame(float deltaTime, IEnumerable<KeyCode> keys, float mouseX, float mouseY)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            Input.NextFrame(keys, mouseX, mouseY);

            foreach (Rigidbody body in Active<Rigidbody>())
                body.transform.position += body.velocity * deltaTime;
            List<SphereCollider> colliders = Active<SphereCollider>();
            HashSet<(SphereCollider, SphereCollider)> now = new HashSet<(SphereCollider, SphereCollider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    SphereCollider a = colliders[i], b = colliders[j];
                    if (!a.Meets(b.transform.position, b.worldRadius) || !now.Add((a, b)) || touching.Contains((a, b)))
                        continue;
                    if ((a.isTrigger || b.isTrigger) && (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null))
                    {
                        Send(a, "OnTriggerEnter", b);
                        Send(b, "OnTriggerEnter", a);
                    }
                }
            touching = now;

            foreach (MonoBehaviour script in Active<MonoBehaviour>())
            {
                if (Live(script) && started.Add(script))
                    Call(script, "Start");
                Call(script, "Update");
            }

            foreach ((IEnumerator routine, double until) wait in waiting.Where(w => w.until <= time).ToList())
            {
                waiting.Remove(wait);
                StartCoroutine(wait.routine);
            }
        }

        internal static List<T> Active<T>() => scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

        // Runs a coroutine on to its next WaitForSeconds, the only thing the scripts yield.
        internal static void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((routine, time + ((WaitForSeconds)routine.Current).seconds));
        }

        static bool Live(Component component) => component.gameObject.activeSelf && scene.Contains(component.gameObject);

        static void Send(Component to, string message, params object[] args)
        {
            foreach (MonoBehaviour script in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                Call(script, message, args);
        }

        // Calls a script's message by name, private or public, unless its object has left play.
        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            if (Live(script))
                script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
