// Stand-in for UnityEngine.Object, GameObject, Component, Behaviour and Transform: a real hierarchy,
// the life cycle messages, and Unity's null for destroyed objects.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Object
    {
        internal bool mDestroyed;
        string mName;

        public virtual string name { get { return mName; } set { mName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.mDestroyed;
            bool bNull = ReferenceEquals(b, null) || b.mDestroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && mDestroyed; }

        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Runtime.Destroy(obj); }

        /// <summary>
        /// Does nothing in this stub; Unity keeps the target alive when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static GameObject Instantiate(GameObject original) { return Runtime.Instantiate(original, null); }

        public static GameObject Instantiate(GameObject original, Transform parent) { return Runtime.Instantiate(original, parent); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        bool mActiveSelf = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            mComponents.Add(t);
            Runtime.AddRoot(this);
        }

        public Transform transform { get { return (Transform)mComponents[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return mActiveSelf; } }

        public bool activeInHierarchy
        {
            get { return mActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == mActiveSelf) return;
            Runtime.ChangeActivation(this, () => mActiveSelf = value);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType) { return Runtime.AddComponent(this, componentType, new Stack<Type>()); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        /// <summary>The first live GameObject of that name, in hierarchy order.</summary>
        public static GameObject Find(string name)
        {
            // The whole name is compared as it is, whereas Unity reads a name containing '/' as a
            // path through the hierarchy.
            foreach (GameObject go in Runtime.AllObjects()) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>Calls the method of that name on every behaviour of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A behaviour without a matching method is skipped silently, while Unity's SendMessage
            // logs an error when no receiver is found.
            foreach (Component c in Runtime.Components(this)) Runtime.Send(c, methodName, value);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in mComponents)
                if (type.IsInstanceOfType(c) && !c.mDestroyed) return c;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        /// <summary>The component on this object or on the nearest parent that has one.</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        bool mEnabled = true;
        internal bool mAwoken;
        internal bool mStarted;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (value == mEnabled) return;
                bool wasLive = isActiveAndEnabled;
                mEnabled = value;
                if (mAwoken && wasLive != isActiveAndEnabled) Runtime.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled { get { return mEnabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(System.Collections.IEnumerator routine) { return Runtime.StartCoroutine(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            Coroutine coroutine = StartCoroutine((System.Collections.IEnumerator)Runtime.Send(this, methodName));
            if (coroutine != null) coroutine.mMethodName = methodName;
            return coroutine;
        }

        public void StopCoroutine(string methodName) { Runtime.StopCoroutines(this, methodName); }

        /// <summary>Calls the method by name after time seconds, then every repeatRate seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Runtime.StartCoroutine(this, Runtime.Repeat(this, methodName, time, repeatRate)); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> mChildren = new List<Transform>();

        public Transform parent { get; internal set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 localPosition { get; set; }

        /// <summary>The position in the world: the parents' positions added up (nothing is rotated or scaled).</summary>
        public Vector3 position
        {
            get { Vector3 p = parent == null ? Vector3.zero : parent.position; return new Vector3(p.x + localPosition.x, p.y + localPosition.y, p.z + localPosition.z); }
            set { Vector3 p = parent == null ? Vector3.zero : parent.position; localPosition = new Vector3(value.x - p.x, value.y - p.y, value.z - p.z); }
        }

        public int GetSiblingIndex() { return parent == null ? Runtime.RootIndex(gameObject) : parent.mChildren.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            // A root object keeps its place in this stub, whereas Unity reorders root objects
            // within the scene.
            if (parent == null) return;
            parent.mChildren.Remove(this);
            parent.mChildren.Insert(Math.Min(index, parent.mChildren.Count), this);
        }

        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public int childCount { get { return mChildren.Count; } }

        public Transform GetChild(int index) { return mChildren[index]; }

        /// <summary>
        /// worldPositionStays is ignored. The localPosition is kept, so the world position moves
        /// with the new parent, as with false in Unity; Unity's true keeps the world position.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays) { SetParent(newParent); }

        public Vector3 localEulerAngles { get; set; }

        /// <summary>
        /// The parents' rotations are ignored, unlike Unity, where eulerAngles is the world
        /// rotation.
        /// </summary>
        public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }

        public Quaternion localRotation
        {
            get { return new Quaternion { eulerAngles = localEulerAngles }; }
            set { localEulerAngles = value.eulerAngles; }
        }

        public void SetParent(Transform newParent)
        {
            Runtime.ChangeActivation(gameObject, () =>
            {
                if (parent != null) parent.mChildren.Remove(this); else Runtime.RemoveRoot(gameObject);
                parent = newParent;
                if (parent != null) parent.mChildren.Add(this); else Runtime.AddRoot(gameObject);
            });
        }
    }

    /// <summary>The transform of a UI object; adding it to a GameObject replaces its Transform, as in Unity.</summary>
    public class RectTransform : Transform
    {
        /// <summary>
        /// The size is fixed, not worked out from anchors or layout as Unity does.
        /// </summary>
        public Rect rect { get; set; } = new Rect(0f, 0f, 1080f, 1000f);

        public Vector2 offsetMin { get; set; }

        public Vector2 offsetMax { get; set; }

        public Vector2 sizeDelta { get; set; }
    }

    /// <summary>Stand-in for a particle system: nothing is drawn.</summary>
    public class ParticleSystem : Component
    {
        public void Play() { }

        public void Stop() { }
    }

    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }

    public class ParticleSystemRenderer : Renderer { }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;

        public bool interactable { get; set; } = true;
    }
}
