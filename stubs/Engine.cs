// Stand-in for the Unity engine (not Unity's code): the scene, the life cycle, the frame loop and what a
// host calls to drive it (load a scene, step one frame, press keys and the mouse, list the objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame moves the clock by exactly this much, unlike Unity, where the length of a
        /// frame varies.
        /// </summary>
        public const float DeltaTime = 0.02f;
        const double Epsilon = 1e-4;

        public static TextWriter Output = Console.Out;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<DG.Tweening.Tween> tweens = new List<DG.Tweening.Tween>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly HashSet<(Collider2D, Collider2D)> touching2D = new HashSet<(Collider2D, Collider2D)>();
        static readonly HashSet<(Collider, Collider)> touching3D = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static double time;
        static int frame;
        static bool loading;

        /// <summary>Objects active in the scene, in the order they were made.</summary>
        public static IEnumerable<GameObject> ActiveObjects() => objects.Where(o => o.activeInHierarchy).ToList();

        /// <summary>Empties the scene and sets the clock, the input and chance back to their start.</summary>
        public static void Reset(int seed = 0)
        {
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            tweens.Clear();
            destroyQueue.Clear();
            touching2D.Clear();
            touching3D.Clear();
            time = 0;
            frame = 0;
            Input.Release();
            Input.mousePosition = Vector3.zero;
            Random.InitState(seed);
        }

        /// <summary>Builds a scene as a scene file is loaded: every field is set before the first Awake.</summary>
        public static void Load(Action build)
        {
            loading = true;
            build();
            loading = false;
            foreach (var root in objects.Where(o => o.transform.parent is null).ToList())
            {
                Refresh(root);
            }
        }

        /// <summary>Takes a built object out of the scene; it serves only as an original for Instantiate.</summary>
        public static void MakePrefab(GameObject gameObject)
        {
            gameObject.isPrefab = true;
            Refresh(gameObject);
        }

        public static void PressKey(KeyCode key) => Input.keys.Add(key);

        public static void MoveMouse(Vector3 position) => Input.mousePosition = position;

        /// <summary>Left button down over the target (or over nothing): OnMouseDown to its behaviours.</summary>
        public static void MouseDown(GameObject target)
        {
            Input.mouseDown = true;
            SendToObject(target, "OnMouseDown");
        }

        public static void MouseUp(GameObject target) => SendToObject(target, "OnMouseUp");

        /// <summary>One frame: Starts, triggers, Update, Invokes, tweens, coroutines, pending Destroys, then the
        /// coroutines waiting for the end of the frame.</summary>
        public static void Step()
        {
            frame++;
            time = frame * (double)DeltaTime;
            RunStarts();
            // Triggers are checked once per frame here, and they fire for any overlapping pair
            // even when neither object has a rigidbody. Unity tests them in its fixed physics
            // steps, which can come zero or several times in a frame, and sends trigger messages
            // only when at least one of the pair has a rigidbody.
            RunTriggers();
            foreach (var behaviour in Behaviours().Where(b => b.started).ToList())
            {
                if (behaviour.live)
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (var invoke in invokes.Where(i => i.at <= time + Epsilon).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.owner.gameObject.activeInHierarchy)
                {
                    Send(invoke.owner, invoke.method);
                }
            }
            foreach (var tween in tweens.ToList())
            {
                if (tween.Advance(time))
                {
                    tweens.Remove(tween);
                }
            }
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutines.Contains(coroutine) && !coroutine.endOfFrame && coroutine.frame < frame && time >= coroutine.resumeAt - Epsilon)
                {
                    Advance(coroutine);
                }
            }
            foreach (var doomed in destroyQueue.ToList())
            {
                DestroyNow(doomed);
            }
            destroyQueue.Clear();
            foreach (var coroutine in coroutines.Where(c => c.endOfFrame).ToList())
            {
                if (coroutines.Contains(coroutine))
                {
                    Advance(coroutine);
                }
            }
            Input.Release();
        }

        static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>();

        static void RunStarts()
        {
            List<MonoBehaviour> pending;
            while ((pending = Behaviours().Where(b => b.live && !b.started).ToList()).Count > 0)
            {
                foreach (var behaviour in pending)
                {
                    if (behaviour.live && !behaviour.started)
                    {
                        behaviour.started = true;
                        if (Send(behaviour, "Start") is IEnumerator routine)
                        {
                            behaviour.StartCoroutine(routine);
                        }
                    }
                }
            }
        }

        /// <summary>Awake, OnEnable and OnDisable for an object and its children after a change of state.</summary>
        internal static void Refresh(GameObject gameObject)
        {
            if (loading)
            {
                return;
            }
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (gameObject.activeInHierarchy && !behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
                bool wanted = gameObject.activeInHierarchy && behaviour.isEnabled && !behaviour.destroyed;
                if (wanted != behaviour.live)
                {
                    behaviour.live = wanted;
                    Send(behaviour, wanted ? "OnEnable" : "OnDisable");
                }
                if (!gameObject.activeInHierarchy)
                {
                    coroutines.RemoveAll(c => c.owner == behaviour);
                }
            }
            foreach (var child in gameObject.transform.children.ToList())
            {
                Refresh(child.gameObject);
            }
        }

        static void SendToObject(GameObject target, string message, object argument = null)
        {
            if (target is null)
            {
                return;
            }
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().Where(b => b.live).ToList())
            {
                Send(behaviour, message, argument);
            }
        }

        /// <summary>Calls a message by name, private ones and those of base classes included, as Unity does.</summary>
        static object Send(MonoBehaviour behaviour, string message, object argument = null)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                for (var type = key.Item1; method is null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == (argument is null ? 0 : 1));
                }
                messages[key] = method;
            }
            try
            {
                return method?.Invoke(behaviour, argument is null ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown inside a message is written as one line with its type and
                // text, without the stack trace that Unity logs, and the frame goes on.
                LogException(e.InnerException);
                return null;
            }
        }

        static void LogException(Exception e) => Output.WriteLine(e.GetType().Name + ": " + e.Message);

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        static void Advance(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
                more = false;
            }
            if (!more || !coroutines.Contains(coroutine))
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.frame = frame;
            // Any other yielded value, including the Coroutine returned by a nested
            // StartCoroutine, waits just one frame here. Unity waits for a yielded Coroutine to
            // finish.
            coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
            coroutine.endOfFrame = coroutine.routine.Current is WaitForEndOfFrame;
        }

        static void RunTriggers()
        {
            var colliders2D = ActiveObjects().SelectMany(o => o.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();
            for (int i = 0; i < colliders2D.Count; i++)
            {
                for (int j = i + 1; j < colliders2D.Count; j++)
                {
                    var (a, b) = (colliders2D[i], colliders2D[j]);
                    if (a.Overlaps(b))
                    {
                        if (touching2D.Add((a, b)))
                        {
                            SendPair(a, b, "OnTriggerEnter2D");
                        }
                        SendPair(a, b, "OnTriggerStay2D");
                    }
                    else if (touching2D.Remove((a, b)))
                    {
                        SendPair(a, b, "OnTriggerExit2D");
                    }
                }
            }
            foreach (var (a, b) in touching2D.Where(p => !colliders2D.Contains(p.Item1) || !colliders2D.Contains(p.Item2)).ToList())
            {
                touching2D.Remove((a, b));
                SendPair(a, b, "OnTriggerExit2D");
            }

            var colliders3D = ActiveObjects().SelectMany(o => o.GetComponents<Collider>()).ToList();
            for (int i = 0; i < colliders3D.Count; i++)
            {
                for (int j = i + 1; j < colliders3D.Count; j++)
                {
                    var (a, b) = (colliders3D[i], colliders3D[j]);
                    // 3D pairs only ever get OnTriggerEnter here, while Unity also sends
                    // OnTriggerStay and OnTriggerExit. A 3D collider here has no enabled flag
                    // either, so every one on an active object takes part, unlike Unity, where a
                    // disabled collider does not.
                    if (!a.Overlaps(b) || !(a.isTrigger || b.isTrigger))
                    {
                        touching3D.Remove((a, b));
                    }
                    else if (touching3D.Add((a, b)))
                    {
                        SendToObject(a.gameObject, "OnTriggerEnter", b);
                        SendToObject(b.gameObject, "OnTriggerEnter", a);
                    }
                }
            }
        }

        static void SendPair(Collider2D a, Collider2D b, string message)
        {
            if (a.gameObject.activeInHierarchy)
            {
                SendToObject(a.gameObject, message, b);
            }
            if (b.gameObject.activeInHierarchy)
            {
                SendToObject(b.gameObject, message, a);
            }
        }

        internal static void DestroyNow(Object target)
        {
            if (target is null || target.destroyed)
            {
                return;
            }
            if (target is GameObject gameObject)
            {
                gameObject.active = false;
                Refresh(gameObject);
                DestroyTree(gameObject);
                gameObject.transform.SetParent(null);
            }
            else if (target is Component component)
            {
                (component as AudioSource)?.Stop();
                component.destroyed = true;
                Refresh(component.gameObject);
                component.gameObject.components.Remove(component);
                coroutines.RemoveAll(c => c.owner == component);
                invokes.RemoveAll(i => i.owner == component);
            }
        }

        static void DestroyTree(GameObject gameObject)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            foreach (var component in gameObject.components)
            {
                (component as AudioSource)?.Stop();
                component.destroyed = true;
            }
            coroutines.RemoveAll(c => c.owner.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
            foreach (var child in gameObject.transform.children)
            {
                DestroyTree(child.gameObject);
            }
        }

        // Serialized fields: public or [SerializeField], as Unity's loader and Instantiate see them.
        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (; type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsInitOnly && (field.IsPublic || field.IsDefined(typeof(SerializeField))))
                    {
                        yield return field;
                    }
                }
            }
        }

        /// <summary>Unity's loader leaves no serialized event empty: so does AddComponent here.</summary>
        internal static void FillSerializedFields(Component component)
        {
            foreach (var field in SerializedFields(component.GetType()).Where(f => f.FieldType == typeof(UnityEvent) && f.GetValue(component) is null))
            {
                field.SetValue(component, new UnityEvent());
            }
        }

        internal static GameObject Clone(GameObject original, Transform parent, Vector3? position)
        {
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            if (parent is null)
            {
                copy.transform.localPosition = position ?? original.transform.position;
            }
            else
            {
                copy.transform.SetParent(parent);
            }
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            Refresh(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { active = original.active, tag = original.tag };
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
            }
            foreach (var child in original.transform.children)
            {
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform);
            }
            return copy;
        }

        // A script keeps its serialized fields; an engine component keeps all its state.
        static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            var fields = source.GetType().Assembly == typeof(Engine).Assembly ? AllFields(source.GetType()) : SerializedFields(source.GetType());
            foreach (var field in fields)
            {
                field.SetValue(target, CopyValue(field.GetValue(source), map));
            }
            if (source is Behaviour behaviour)
            {
                ((Behaviour)target).isEnabled = behaviour.isEnabled;
            }
        }

        static IEnumerable<FieldInfo> AllFields(Type type)
        {
            for (; type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    yield return field;
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object reference:
                    return map.TryGetValue(reference, out var counterpart) ? counterpart : reference;
                case UnityEvent unityEvent:
                    return unityEvent.CopyPersistent();
                case Material material:
                    return new Material { color = material.color, mainTextureOffset = material.mainTextureOffset };
                case Array array:
                    var arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        arrayCopy.SetValue(CopyValue(array.GetValue(i), map), i);
                    }
                    return arrayCopy;
            }
            // Any other reference, such as a List or an instance of a serializable class, ends up
            // shared between the original and the copy. Unity's Instantiate gives the copy its own
            // List and its own instance of each serializable class.
            return value;
        }
    }
}
