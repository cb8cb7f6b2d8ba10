// Stand-in for the Unity engine (UnityEngine): a plain in-memory scene of GameObjects and their
// components, with no renderer, physics or audio device. The host (the example, the tests) builds the
// objects a scene would hold and runs the game loop one frame at a time with Host.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal bool keepOnLoad;

        public string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other is null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // The GameObject goes at the end of the current frame.
        public static void Destroy(Object obj)
        {
            // Only a GameObject is accepted: passing a component throws InvalidCastException here,
            // while Unity removes just that component.
            Host.pending.Add((GameObject)obj);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only GameObjects can be copied here, while Unity also accepts a component, cloning
            // its whole GameObject and returning the matching component.
            GameObject clone = ((GameObject)(Object)original).Clone();
            clone.SyncTree();
            return (T)(Object)clone;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Host.objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            target.keepOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            SyncTree();
        }

        // Brings each behaviour below this object in line with its active state (Awake, OnEnable, OnDisable).
        internal void SyncTree()
        {
            foreach (Component c in components.ToArray()) (c as MonoBehaviour)?.Sync();
            foreach (Transform child in transform.children.ToArray()) child.gameObject.SyncTree();
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Sync();
            return component;
        }

        // Calls the method of that name on every MonoBehaviour of this object, enabled or not.
        public void SendMessage(string methodName, object value = null)
        {
            // Unlike Unity, this does not check that the object is active, and it logs no error
            // when no behaviour has the method.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b) b.Call(methodName, value);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.objects)
                if (go.activeInHierarchy && go.name == name) return go;
            return null;
        }

        // Copies this object with its children and components; Awake and OnEnable wait for SyncTree.
        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name + "(Clone)") { activeSelf = activeSelf };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component c in components) copy.components.Add(c.CloneFor(copy));
            foreach (Transform child in transform.children)
            {
                GameObject childCopy = child.gameObject.Clone();
                childCopy.name = child.gameObject.name;
                childCopy.transform.mParent = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            // No active-state check is made here, while Unity by default skips components on
            // inactive objects.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        internal virtual Component CloneFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform mParent;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; }

        public Transform parent
        {
            get { return mParent; }
            set
            {
                mParent?.children.Remove(this);
                mParent = value;
                mParent?.children.Add(this);
                // Local position, scale and rotation are kept as they were, whereas setting parent
                // in Unity keeps the world position and changes the local values.
                gameObject.SyncTree();
            }
        }

        public Transform FindChild(string name)
        {
            // Only direct children whose names match exactly are found, while Unity's lookup also
            // follows a slash-separated path.
            foreach (Transform child in children)
                if (child.gameObject.name == name) return child;
            return null;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Vector3 e = localRotation.eulerAngles;
            // The Euler angles are summed, which agrees with Unity's quaternion rotation only when
            // every turn is about the same single axis.
            localRotation = Quaternion.Euler(new Vector3(e.x + xAngle, e.y + yAngle, e.z + zAngle));
        }
    }

    public class Behaviour : Component
    {
        bool mEnabled = true;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                mEnabled = value;
                (this as MonoBehaviour)?.Sync();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, on, dying;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            if (coroutine.Step()) Host.routines.Add(coroutine);
            return coroutine;
        }

        internal void Sync()
        {
            bool active = !dying && gameObject.activeInHierarchy;
            if (active && !awoken)
            {
                awoken = true;
                Call("Awake");
            }
            bool now = active && enabled;
            if (now != on)
            {
                on = now;
                Call(now ? "OnEnable" : "OnDisable");
            }
        }

        internal override Component CloneFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CloneFor(owner);
            copy.awoken = copy.started = copy.on = false;
            return copy;
        }

        // Calls a message by name, as the engine does: an exception is logged, not thrown.
        internal object Call(string methodName, params object[] args)
        {
            MethodInfo method = Host.FindMethod(GetType(), methodName, args);
            if (method == null) return null;
            try
            {
                return method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Exception in " + GetType().Name + "." + methodName + ": " + e.InnerException);
                return null;
            }
        }
    }

    public sealed class Coroutine
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        int wakeFrame;
        double wakeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Alive => owner != null && owner.gameObject.activeInHierarchy;
        internal bool Due => Host.frameCount >= wakeFrame && Host.clock + 1e-6 >= wakeTime;

        // Runs the routine to its next yield; false once it has ended.
        internal bool Step()
        {
            try
            {
                if (!routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in a coroutine of " + owner.GetType().Name + ": " + e);
                return false;
            }
            wakeFrame = Host.frameCount + 1;
            // Any yield other than WaitForSeconds, including a nested coroutine, just waits one
            // frame, where Unity would wait for that coroutine to finish.
            wakeTime = routine.Current is WaitForSeconds wait ? Host.clock + wait.seconds : 0;
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The game loop, run by the host in place of the engine.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> pending = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static double clock;
        internal static int frameCount;

        /// <summary>
        /// One frame: advances Time by deltaTime, calls Start on new behaviours and Update on the active
        /// enabled ones, resumes the coroutines that are due, then removes what was destroyed.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            clock += deltaTime;
            frameCount++;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour b) behaviours.Add(b);
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.on || b.started) continue;
                b.started = true;
                if (b.Call("Start") is IEnumerator routine) b.StartCoroutine(routine);
            }
            foreach (MonoBehaviour b in behaviours)
                if (b.on && b.started) b.Call("Update");
            foreach (Coroutine c in routines.ToArray())
                if (!c.Alive || (c.Due && !c.Step())) routines.Remove(c);
            GameObject[] gone = pending.ToArray();
            pending.Clear();
            DestroyNow(gone);
        }

        // Destroys the objects with their children: every behaviour gets OnDisable first, then all go.
        internal static void DestroyNow(IEnumerable<GameObject> targets)
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject go in targets) AddTree(go, all);
            foreach (GameObject go in all)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour b)
                    {
                        b.dying = true;
                        b.Sync();
                    }
            foreach (GameObject go in all)
            {
                // No OnDestroy message is sent here, unlike Unity, which calls it on each awoken
                // behaviour of a destroyed object.
                go.destroyed = go.transform.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
                objects.Remove(go);
            }
            foreach (GameObject go in all) go.transform.parent?.children.Remove(go.transform);
        }

        static void AddTree(GameObject go, List<GameObject> all)
        {
            if (go.destroyed || all.Contains(go)) return;
            all.Add(go);
            foreach (Transform child in go.transform.children) AddTree(child.gameObject, all);
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        // The method of that name taking the given arguments (or none), looked up on the most derived
        // class first, private ones too, so that a derived method hides the base one.
        internal static MethodInfo FindMethod(Type type, string name, object[] args)
        {
            string key = type.FullName + "." + name + "/" + args.Length + (args.Length > 0 ? args[0]?.GetType().Name : "");
            if (methods.TryGetValue(key, out MethodInfo cached)) return cached;
            MethodInfo found = null;
            foreach (MethodInfo m in MethodsNamed(type, name))
            {
                if (found != null && m.DeclaringType != found.DeclaringType) break;
                if (Fits(m.GetParameters(), args) && (found == null || found.GetParameters().Length == 0)) found = m;
            }
            return methods[key] = found;
        }

        // The methods of that name, private ones too, the most derived class's first.
        internal static IEnumerable<MethodInfo> MethodsNamed(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (m.Name == name) yield return m;
        }

        static bool Fits(ParameterInfo[] parameters, object[] args)
        {
            if (parameters.Length == 0) return true;
            if (parameters.Length != args.Length) return false;
            for (int i = 0; i < args.Length; i++)
                if (args[i] == null ? parameters[i].ParameterType.IsValueType : !parameters[i].ParameterType.IsInstanceOfType(args[i]))
                    return false;
            return true;
        }
    }
}
