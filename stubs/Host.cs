/*
 * Stand-in for the Unity engine's player loop. Step runs one frame for the active objects and
 * enabled behaviours: Awake and OnEnable once, Start once before the first Update, Update, the
 * coroutines, then the 2D trigger messages of the collider pairs that start, go on or stop
 * overlapping. Message methods are found by name, private ones too.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
        }

        static List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<Routine> waiting = routines.ToList();

            foreach (MonoBehaviour b in Live())
            {
                if (b.awoken || !b.gameObject.activeInHierarchy)
                    continue;
                b.awoken = true;
                Send(b, "Awake");
                if (b.enabled && b.gameObject.activeInHierarchy)
                    Send(b, "OnEnable");
            }
            foreach (MonoBehaviour b in Live())
            {
                if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in Live())
            {
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                    Send(b, "Update");
            }

            // A routine started during this frame goes on from the next one.
            foreach (Routine r in waiting)
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if ((r.wait -= deltaTime) <= 0)
                    Run(r, false);
            }

            Collider2D[] colliders = GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.enabled).ToArray();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    (Collider2D, Collider2D) pair = (colliders[i], colliders[j]);
                    if (!colliders[i].Overlaps(colliders[j]))
                        continue;
                    if (contacts.Remove(pair) || contacts.Remove((pair.Item2, pair.Item1)))
                        Touch(pair, "OnTriggerStay2D");
                    else
                        Touch(pair, "OnTriggerEnter2D");
                    now.Add(pair);
                }
            }
            foreach ((Collider2D, Collider2D) pair in contacts)
                Touch(pair, "OnTriggerExit2D");
            contacts = now;
        }

        // Unloads the scene: every object not kept by DontDestroyOnLoad is destroyed.
        public static void Load()
        {
            foreach (GameObject g in GameObject.scene.Where(g => g.transform.parent == null && !g.kept).ToList())
                Object.Destroy(g);
        }

        // Starts afresh, as a new run of the game on a new device.
        public static void Reset()
        {
            GameObject.scene.ToList().ForEach(g => g.destroyed = true);
            GameObject.scene.Clear();
            routines.Clear();
            contacts.Clear();
            PlayerPrefs.values.Clear();
            Social.Active = null;
            Advertisements.Advertisement.isInitialized = false;
        }

        // Runs the routine to its next yield: 0 or null waits a frame, WaitForSeconds that long.
        internal static void Run(Routine r, bool first)
        {
            if (first)
                routines.Add(r);
            if (r.body.MoveNext())
                r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
            else
                routines.Remove(r);
        }

        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
        }

        // Both objects of the pair hear of it, each given the other's collider.
        static void Touch((Collider2D, Collider2D) pair, string message)
        {
            foreach ((Collider2D self, Collider2D other) in new[] { pair, (pair.Item2, pair.Item1) })
            {
                foreach (MonoBehaviour b in self.gameObject.GetComponents<MonoBehaviour>())
                {
                    if (b.enabled && self.gameObject.activeInHierarchy)
                        Send(b, message, other);
                }
            }
        }
    }
}
