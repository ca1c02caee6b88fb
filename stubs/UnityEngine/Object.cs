// Stand-in for the Unity engine (not Unity's code): Object, GameObject, Component, Transform and
// MonoBehaviour, with the lifecycle that Engine drives.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string ownName;
        public virtual string name { get => ownName; set => ownName = value; }

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o is null && !this;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, default, Quaternion.identity, false);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Instantiate(original, position, rotation, true);

        static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, bool place) where T : Object
        {
            GameObject copy = Engine.Copy((GameObject)(Object)original);
            if (place) { copy.transform.position = position; copy.transform.rotation = rotation; }
            Engine.Activated(copy);
            return (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool prefab;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.objects.Add(this);
            foreach (Type type in components)
                if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool before = activeInHierarchy;
            activeSelf = value;
            if (value && !before && activeInHierarchy) Engine.Activated(this);
            if (!value && before) Engine.Deactivated(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m && Engine.InScene(this) && activeInHierarchy && !Engine.building) Engine.Wake(m);
            return c;
        }

        public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;
        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T GetComponentInParent<T>() where T : class
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T found) return found;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.Find(g => g.tag == tag && Engine.InScene(g) && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() where T : class => gameObject.GetComponentInParent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT == null ? value : value - parentT.position;
        }

        // Keeps the world position, as Unity does; the child then moves with its parent.
        public Transform parent
        {
            get => parentT;
            set
            {
                Vector3 world = position;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
        public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName)
        {
            Coroutine c = StartCoroutine((IEnumerator)Engine.Call(this, methodName));
            c.name = methodName;
            return c;
        }
        public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, methodName);
        public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal string name;
        internal double wakeAt;
        internal int wakeFrame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
