/*
 * Stand-in for the Unity engine's object model: objects, game objects with their components, and
 * transforms. Positions are translations only; a child's world position is its parent's plus its
 * local position.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static implicit operator bool(Object obj)
        {
            return obj is not null && !obj.destroyed;
        }

        /// <summary>
        /// Takes only a GameObject, unlike Unity, which also copies a component; the copy's scripts
        /// wake at the next Host.Step, whereas Unity calls Awake during Instantiate.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject copy = ((GameObject)original).Copy(null);
            copy.name += "(Clone)";
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        /// <summary>
        /// Removes the object and its children at once and sends no OnDisable or OnDestroy, unlike
        /// Unity, which destroys at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject root = (GameObject)obj;
            root.transform.SetParent(null);
            foreach (Transform t in root.GetComponentsInChildren<Transform>())
            {
                t.gameObject.destroyed = true;
                t.gameObject.components.ForEach(c => c.destroyed = true);
                GameObject.scene.Remove(t.gameObject);
            }
        }

        // Keeps the object's root when Host.Load unloads the scene.
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? ((Component)target).gameObject;
            g.kept = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: setting it sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Host.Run(new Host.Routine { owner = this, body = routine }, true);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class GameObject : Object
    {
        // The loaded scene's objects; prefabs that Resources.Load builds are not in it.
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public int layer;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            scene.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // Activating calls OnEnable at once on the behaviours that are already awake.
        public void SetActive(bool value)
        {
            // Deactivating sends no OnDisable, unlike Unity, and a script not yet awake waits for
            // the next Host.Step instead of waking here.
            bool was = active;
            active = value;
            if (value && !was && activeInHierarchy)
            {
                foreach (MonoBehaviour b in GetComponentsInChildren<MonoBehaviour>())
                {
                    if (b.awoken && b.enabled && b.gameObject.activeInHierarchy)
                        Host.Send(b, "OnEnable");
                }
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        // This object's first, then its children's depth first.
        public T[] GetComponentsInChildren<T>()
        {
            // Includes inactive children, unlike Unity, whose default skips them.
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // A RectTransform takes the place of the object's Transform.
        public Component AddComponent(System.Type type)
        {
            Component c = (Component)System.Activator.CreateInstance(type);
            c.gameObject = this;
            if (c is Transform t && components.Count > 0)
            {
                Transform old = transform;
                t.localPosition = old.localPosition;
                t.localScale = old.localScale;
                t.children = old.children;
                t.children.ForEach(k => k.parent = t);
                components[0] = t;
                if (old.parent != null)
                {
                    old.parent.children[old.parent.children.IndexOf(old)] = t;
                    t.parent = old.parent;
                }
            }
            else
                components.Add(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            // Matches the name only, unlike Unity, which also takes a path with slashes.
            return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        // Copies this object, its components and its children into the scene.
        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { layer = layer, tag = tag, active = active };
            copy.components.Clear();
            foreach (Component c in components)
            {
                Component k = c.Clone();
                k.gameObject = copy;
                if (k is MonoBehaviour b)
                    b.awoken = b.started = false;
                copy.components.Add(k);
            }
            copy.transform.children = new List<Transform>();
            copy.transform.parent = null;
            if (parent != null)
            {
                copy.transform.parent = parent;
                parent.children.Add(copy.transform);
            }
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles { get; private set; }
        public Transform parent { get; internal set; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount { get { return children.Count; } }

        // Keeps the world position, as the engine does.
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            if (parent != null)
                parent.children.Remove(this);
            parent = p;
            if (p != null)
                p.children.Add(this);
            position = world;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string n)
        {
            return children.FirstOrDefault(c => c.name == n);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Adds the angles without wrapping, unlike Unity, which keeps eulerAngles within 0 to
            // 360.
            eulerAngles += new Vector3(xAngle, yAngle, zAngle);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    // Its anchoredPosition is its position within the parent.
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
