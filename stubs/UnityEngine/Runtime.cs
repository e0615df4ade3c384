// Stand-in for the Unity player loop: the simulated clock and its frames, the life cycle messages,
// coroutines, deferred destruction and the blank prefab that fills serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
    public static class Runtime
    {
        /// <summary>The length of one simulated frame, in seconds.</summary>
        public const float FrameSeconds = 0.02f;

        /// <summary>How many blank entries the blank prefab puts in an array or list field.</summary>
        public const int BlankEntries = 8;

        static readonly List<GameObject> sRoots = new List<GameObject>();
        static readonly List<Behaviour> sBehaviours = new List<Behaviour>();
        static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<int, Action>> sScheduled = new List<KeyValuePair<int, Action>>();
        static readonly List<Object> sToDestroy = new List<Object>();
        internal static int sFrame;

        /// <summary>Runs once a frame after the coroutines: the tweens and the services' stand-ins hook in here.</summary>
        internal static event Action FrameUpdate;

        /// <summary>Raised by Reset, so that the stand-ins drop their state.</summary>
        internal static event Action Resetting;

        /// <summary>Set by the player's --offline: the internet is not reachable.</summary>
        public static bool Offline { get; set; }

        /// <summary>
        /// Time is the frame count times FrameSeconds, so every frame lasts exactly 0.02 s (frame
        /// 50 gives 1.0 s), unlike Unity's varying frame length.
        /// </summary>
        internal static float Time { get { return (float)(sFrame * (double)FrameSeconds); } }

        /// <summary>Destroys every object and starts a fresh clock and an empty PlayerPrefs store.</summary>
        public static void Reset()
        {
            foreach (GameObject go in sRoots.ToList()) DestroyNow(go);
            sRoots.Clear(); sBehaviours.Clear(); sCoroutines.Clear(); sScheduled.Clear(); sToDestroy.Clear();
            sFrame = 0;
            Offline = false;
            PlayerPrefs.Clear(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N")));
            Resetting?.Invoke();
        }

        /// <summary>Runs frames for the given simulated seconds.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameSeconds);
            for (int i = 0; i < frames; i++) Step();
        }

        /// <summary>Runs one frame: Start, Update, coroutines, scheduled work, tweens, end of frame, destruction.</summary>
        public static void Step()
        {
            sFrame++;
            foreach (Behaviour b in sBehaviours.ToList())
            {
                if (b.mDestroyed || b.mStarted || !b.mAwoken || !b.isActiveAndEnabled) continue;
                b.mStarted = true;
                // A Start that returns IEnumerator is only called here, so its body never runs,
                // whereas Unity runs such a Start as a coroutine.
                Send(b, "Start");
            }
            // Unlike Unity, no LateUpdate or FixedUpdate message is ever sent.
            foreach (Behaviour b in sBehaviours.ToList())
                if (!b.mDestroyed && b.mStarted && b.isActiveAndEnabled) Send(b, "Update");
            ResumeCoroutines(false);
            foreach (KeyValuePair<int, Action> due in sScheduled.Where(s => s.Key <= sFrame).ToList())
            {
                sScheduled.Remove(due);
                Guard(due.Value);
            }
            Guard(() => FrameUpdate?.Invoke());
            ResumeCoroutines(true);
            foreach (Object o in sToDestroy.ToList()) DestroyNow(o);
            sToDestroy.Clear();
        }

        /// <summary>Every live GameObject, depth first from the roots in creation order (hierarchy order).</summary>
        public static IEnumerable<GameObject> AllObjects()
        {
            foreach (GameObject root in sRoots.ToList())
                foreach (GameObject go in Subtree(root)) yield return go;
        }

        /// <summary>Every live component of a GameObject.</summary>
        public static IEnumerable<Component> Components(GameObject go) { return go.mComponents.Where(c => !c.mDestroyed).ToList(); }

        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.mChildren.ToList())
                foreach (GameObject g in Subtree(child.gameObject)) yield return g;
        }

        internal static void AddRoot(GameObject go) { sRoots.Add(go); }

        internal static void RemoveRoot(GameObject go) { sRoots.Remove(go); }

        internal static int RootIndex(GameObject go) { return sRoots.IndexOf(go); }

        internal static void After(int frames, Action action) { sScheduled.Add(new KeyValuePair<int, Action>(sFrame + frames, action)); }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.Log("Exception: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e)); }
        }

        /// <summary>Calls a message by name, whatever its access, as Unity does; a missing one is skipped.</summary>
        internal static object Send(object target, string message, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                if (m == null) continue;
                object result = null;
                Guard(() => result = m.Invoke(target, args));
                return result;
            }
            return null;
        }

        /// <summary>A new object with the same components, filled the same way, with the original's plain field values copied.</summary>
        internal static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            if (parent != null) copy.transform.SetParent(parent);
            copy.transform.localScale = original.transform.localScale;
            // Only value-type and string fields are copied, and the original's children are not
            // cloned. The copy's position and rotation stay at zero. Unity's Instantiate clones
            // the whole hierarchy with its references and carries the position and rotation over.
            foreach (Component c in original.mComponents.Where(c => !(c is Transform) || c is RectTransform))
            {
                Component made = AddComponent(copy, c.GetType(), new Stack<Type>());
                for (Type t = c.GetType(); t != null && t.Assembly != typeof(Runtime).Assembly; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.FieldType.IsValueType || f.FieldType == typeof(string)) f.SetValue(made, f.GetValue(c));
            }
            // The components were added while the copy was active. If it sits in an active
            // hierarchy, Awake and OnEnable run even for an inactive original, and OnDisable
            // follows here. Unity calls none of these on a clone that starts inactive.
            copy.SetActive(original.activeSelf);
            return copy;
        }

        internal static Component AddComponent(GameObject go, Type type, Stack<Type> path)
        {
            if (type == typeof(Transform) || (type == typeof(RectTransform) && go.transform is RectTransform)) return go.transform;
            if (type == typeof(RectTransform))
            {
                Transform old = go.transform;
                RectTransform rect = new RectTransform { gameObject = go, parent = old.parent, localScale = old.localScale, localPosition = old.localPosition };
                rect.mChildren.AddRange(old.mChildren);
                foreach (Transform child in rect.mChildren) child.parent = rect;
                if (old.parent != null) old.parent.mChildren[old.parent.mChildren.IndexOf(old)] = rect;
                go.mComponents[0] = rect;
                return rect;
            }
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (go.GetComponent(required.mType) == null) AddComponent(go, required.mType, path);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = go;
            go.mComponents.Add(c);
            path.Push(type);
            Fill(c, go, path);
            path.Pop();
            if (c is Behaviour b)
            {
                sBehaviours.Add(b);
                if (go.activeInHierarchy) Wake(b);
            }
            return c;
        }

        static void Wake(Behaviour b)
        {
            b.mAwoken = true;
            Send(b, "Awake");
            if (b.isActiveAndEnabled && !b.mDestroyed) Send(b, "OnEnable");
        }

        /// <summary>Applies a change of activation or parent, then raises Awake, OnEnable and OnDisable where it changed what is live.</summary>
        internal static void ChangeActivation(GameObject go, Action change)
        {
            List<Behaviour> subtree = Subtree(go).SelectMany(g => g.mComponents.OfType<Behaviour>()).ToList();
            Dictionary<Behaviour, bool> before = subtree.ToDictionary(b => b, b => b.isActiveAndEnabled);
            change();
            foreach (Behaviour b in subtree)
            {
                if (b.mDestroyed) continue;
                if (!b.mAwoken) { if (b.gameObject.activeInHierarchy) Wake(b); }
                else if (before[b] != b.isActiveAndEnabled) Send(b, b.isActiveAndEnabled ? "OnEnable" : "OnDisable");
            }
        }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !sToDestroy.Contains(obj)) sToDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.mDestroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.mChildren.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.mComponents.Where(c => !(c is Transform)).ToList()) DestroyNow(c);
                if (go.transform.parent != null) go.transform.parent.mChildren.Remove(go.transform); else sRoots.Remove(go);
                go.mDestroyed = true;
                go.transform.mDestroyed = true;
            }
            else if (obj is Component c)
            {
                // Destroying a Transform removes its whole GameObject here, while Unity refuses to
                // destroy a Transform and logs an error.
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                if (c is Behaviour b && b.mAwoken)
                {
                    if (b.isActiveAndEnabled) Send(b, "OnDisable");
                    Send(b, "OnDestroy");
                }
                c.mDestroyed = true;
                c.gameObject.mComponents.Remove(c);
                if (c is Behaviour behaviour) sBehaviours.Remove(behaviour);
            }
            else obj.mDestroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner);
            c.mStack.Push(routine);
            Advance(c);
            if (!c.mDone) sCoroutines.Add(c);
            return c;
        }

        internal static IEnumerator Repeat(MonoBehaviour owner, string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Send(owner, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in sCoroutines.Where(c => c.mOwner == owner && c.mMethodName == methodName)) c.mDone = true;
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in sCoroutines.ToList())
            {
                if (c.mOwner.mDestroyed || !c.mOwner.gameObject.activeInHierarchy) c.mDone = true;
                else if (c.mDone) { }
                else if (c.mEndOfFrame == endOfFrame && c.mReady()) Advance(c);
                if (c.mDone) sCoroutines.Remove(c);
            }
        }

        static void Advance(Coroutine c)
        {
            while (c.mStack.Count > 0)
            {
                IEnumerator top = c.mStack.Peek();
                bool moved = false;
                Guard(() => moved = top.MoveNext());
                if (!moved) { c.mStack.Pop(); continue; }
                object yielded = top.Current;
                if (yielded is IEnumerator nested) { c.mStack.Push(nested); continue; }
                int frame = sFrame;
                c.mEndOfFrame = false;
                switch (yielded)
                {
                    case WaitForSeconds w:
                        float until = Time + w.mSeconds;
                        c.mReady = () => Time >= until - 0.0001f;
                        break;
                    case Coroutine other:
                        c.mReady = () => other.mDone;
                        break;
                    default:
                        c.mReady = () => sFrame > frame;
                        break;
                }
                return;
            }
            c.mDone = true;
        }

        /// <summary>The blank prefab: fills each null serialized field as a scene would.</summary>
        static void Fill(object target, GameObject owner, Stack<Type> path)
        {
            for (Type t = target.GetType(); t != null && t.Assembly != typeof(Runtime).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false);
                    if (serialized && f.GetValue(target) is Array slots && Fillable(f.FieldType.GetElementType()))
                    {
                        for (int i = 0; i < slots.Length; i++)
                            if (slots.GetValue(i) == null) slots.SetValue(Blank(f.FieldType.GetElementType(), f.Name + i, owner, path), i);
                        continue;
                    }
                    if (!serialized || f.GetValue(target) != null) continue;
                    // Unity leaves an unassigned reference null, while here it gets a blank child
                    // object, asset or filled instance. A list or array gets BlankEntries entries
                    // rather than the scene's.
                    object value = Blank(f.FieldType, f.Name, owner, path);
                    if (value != null) f.SetValue(target, value);
                }
            }
        }

        static object Blank(Type type, string name, GameObject owner, Stack<Type> path)
        {
            Type element = type.IsArray ? type.GetElementType()
                : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                if (!Fillable(element)) return null;
                IList list = type.IsArray ? Array.CreateInstance(element, BlankEntries) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < BlankEntries; i++)
                {
                    object entry = Blank(element, name + i, owner, path);
                    if (type.IsArray) list[i] = entry; else list.Add(entry);
                }
                return list;
            }
            if (!Fillable(type) || path.Contains(type)) return null;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject child = new GameObject(name);
                child.transform.SetParent(owner.transform);
                return type == typeof(GameObject) ? child : (object)AddComponent(child, type, path);
            }
            object blank = Activator.CreateInstance(type, true);
            if (blank is Object asset) asset.name = name;
            else
            {
                path.Push(type);
                Fill(blank, owner, path);
                path.Pop();
            }
            return blank;
        }

        static bool Fillable(Type type)
        {
            if (type.IsAbstract || type.IsInterface || type.IsGenericTypeDefinition) return false;
            if (typeof(Object).IsAssignableFrom(type)) return true;
            return type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly
                && !typeof(Delegate).IsAssignableFrom(type) && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }
    }
}
