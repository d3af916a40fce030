// Stand-in for Unity's scene objects (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): only the members that the game's scripts, the example
// and the tests call. No engine runs here; Engine.Frame drives them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        internal virtual bool alive => true;

        // As in Unity, a destroyed object tests false.
        public static implicit operator bool(Object exists) => (object)exists != null && exists.alive;

        // A GameObject leaves the scene at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject) Engine.destroyed.Add(gameObject);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject gameObject in Engine.objects)
                if (gameObject.activeInHierarchy)
                    foreach (Component component in gameObject.components)
                        if (component is T found) return found;
            return null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        // A RectTransform among the types takes the place of the plain Transform, as in Unity.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            attach(transform);
            foreach (Type type in components)
                if (type != typeof(RectTransform)) AddComponent(type);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal override bool alive => !destroyed;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type) => attach((Component)Activator.CreateInstance(type));

        Component attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return default;
        }

        // Itself, then its children in the order they were parented.
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            collect(found, includeInactive);
            return found.ToArray();
        }

        void collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component component in components)
                if (component is T match) found.Add(match);
            foreach (Transform child in transform.children)
                child.gameObject.collect(found, includeInactive);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.FindAll(gameObject => gameObject.activeInHierarchy && gameObject.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool alive => gameObject.alive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs at once to the first yield; the frame resumes it when it is due.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine };
            if (coroutine.step()) Engine.coroutines.Add(coroutine);
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        int yieldFrame;
        double resumeTime;

        internal bool due => Engine.frameCount > yieldFrame && Time.time >= resumeTime - 1e-6;

        // Runs to the next yield; false once the routine is over.
        internal bool step()
        {
            try
            {
                if (!routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Engine.log(e);
                return false;
            }
            yieldFrame = Engine.frameCount;
            resumeTime = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }
    }

    public class Transform : Component
    {
        Vector3 worldPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();

        // World position; moving a transform carries its children along.
        public Vector3 position
        {
            get => worldPosition;
            set
            {
                Vector3 delta = value - worldPosition;
                worldPosition = value;
                foreach (Transform child in children) child.position += delta;
            }
        }

        public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);

        // The world position stays where it is.
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
    }
}
