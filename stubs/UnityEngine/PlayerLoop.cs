// A plain stand-in for the Unity engine: the scene and its coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<(IEnumerator routine, double until)> waiting = new List<(IEnumerator, double)>();
        static double time;

        internal static List<T> Active<T>() => scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

        // Runs a coroutine on to its next WaitForSeconds, the only thing the scripts yield.
        internal static void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((routine, time + ((WaitForSeconds)routine.Current).seconds));
        }
    }
}
