// Engine stand-in: the host side of the engine (the frame loop, the life cycle of scripts,
// coroutines, Invoke, delayed Destroy, the text picture of the scene), plus Time and Debug.
// Written from the game's scripts as its callers; not the engine's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// Drives the game as the engine would: the start program builds scenes with it and runs frames.
    /// </summary>
    public static class Engine
    {
        internal class PendingInvoke
        {
            public MonoBehaviour script;
            public string method;
            public float due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        private static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static int building;
        private static float fixedTime;

        /// <summary>The live objects, in the order they were made.</summary>
        public static GameObject[] Objects
        {
            get { return objects.ToArray(); }
        }

        /// <summary>What the game wrote to the log, oldest first.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>Exceptions thrown by scripts; the engine logs them and goes on, as it would.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>
        /// Every frame lasts exactly one sixtieth of a second in this stub, unlike Unity, where
        /// deltaTime follows the real time each frame took.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        /// <summary>
        /// Destroys every object, kept ones too, and resets time, input and saved preferences in memory.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                Remove(go);
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            Physics.Clear();
            Graphic.tweens.Clear();
            SceneManager.Clear();
            Input.Clear();
            PlayerPrefs.Reload();
            Log.Clear();
            Errors.Clear();
            Time.timeScale = 1f;
            Time.time = Time.unscaledTime = fixedTime = 0f;
            Time.frameCount = 0;
        }

        /// <summary>
        /// Runs build with every Awake (and OnEnable) held back until all that it makes exists.
        /// </summary>
        public static void Build(Action build)
        {
            building++;
            try
            {
                build();
            }
            finally
            {
                building--;
            }
            if (building == 0)
                WakeAll();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++)
                Step();
        }

        /// <summary>
        /// One frame: fixed steps with physics, Start, Update, coroutines, Invoke, fades, visibility,
        /// end-of-frame coroutines, due destroys, then a scene load that was asked for.
        /// </summary>
        public static void Step()
        {
            SceneManager.inFrame = true;
            Time.frameCount++;
            Time.unscaledDeltaTime = FrameTime;
            Time.unscaledTime += FrameTime;
            float delta = FrameTime * Time.timeScale;
            Time.time += delta;

            // Time.time has already moved to the frame's end when FixedUpdate runs in this stub,
            // unlike Unity, where Time.time read inside FixedUpdate gives the fixed step's own
            // time.
            while (fixedTime + Time.fixedDeltaTime <= Time.time + 0.0001f)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                RunStarts();
                foreach (MonoBehaviour script in Running())
                    Message(script, "FixedUpdate", null);
                Physics.Step();
                Resume(c => c.waiting is WaitForFixedUpdate);
            }

            Time.deltaTime = delta;
            RunStarts();
            foreach (MonoBehaviour script in Running())
                Message(script, "Update", null);
            Resume(c => c.waiting == null && c.frame < Time.frameCount
                || c.waiting is WaitForSeconds && Time.time >= c.until);

            // No LateUpdate message is sent in this stub, unlike Unity, which calls LateUpdate on
            // each running script after Update.
            foreach (PendingInvoke call in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToArray())
            {
                invokes.Remove(call);
                if (!call.script.destroyed)
                    Call(call.script, call.method, null);
            }

            Graphic.StepTweens();
            Renderer.CheckVisibility();
            Resume(c => c.waiting is WaitForEndOfFrame);

            foreach (var pending in destroys.Where(d => d.Value <= Time.time).ToArray())
            {
                destroys.Remove(pending);
                DestroyNow(pending.Key);
            }
            Input.EndFrame();
            SceneManager.inFrame = false;
            SceneManager.LoadPending();
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return Scripts().Where(s => s.started && s.isActiveAndEnabled).ToArray();
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return objects.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>().ToArray());
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour script in Scripts().Where(s => s.awoken && !s.started && s.isActiveAndEnabled).ToArray())
            {
                if (script.started || !script.isActiveAndEnabled)
                    continue;
                script.started = true;
                MethodInfo start = Find(script.GetType(), "Start");
                if (start != null && Invoke(script, start, null) is IEnumerator routine)
                    StartCoroutine(script, routine);
            }
        }

        internal static void Added(Component c)
        {
            if (building == 0 && c.gameObject.activeInHierarchy)
                Wake(c);
        }

        internal static void Activated(GameObject go)
        {
            if (building > 0)
                return;
            foreach (Component c in go.GetComponentsInChildren<Component>())
            {
                if (!c.awoken)
                    Wake(c);
                else if (c is MonoBehaviour script && script.enabled)
                    Message(script, "OnEnable", null);
            }
        }

        internal static void Deactivated(GameObject go)
        {
            foreach (MonoBehaviour script in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (script.awoken && script.enabled)
                    Message(script, "OnDisable", null);
            }
        }

        static void WakeAll()
        {
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (!c.awoken && !c.destroyed && go.activeInHierarchy)
                        Wake(c);
                }
            }
        }

        static void Wake(Component c)
        {
            c.awoken = true;
            c.EngineAwake();
            if (c is MonoBehaviour script)
            {
                Message(script, "Awake", null);
                if (script.enabled && script.gameObject.activeInHierarchy && !script.destroyed)
                    Message(script, "OnEnable", null);
            }
        }

        static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (methods.TryGetValue(key, out MethodInfo found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            methods[key] = found;
            return found;
        }

        /// <summary>
        /// Calls a script's method found by name, private ones too; an exception is logged and kept.
        /// </summary>
        internal static object Call(MonoBehaviour script, string name, object arg)
        {
            MethodInfo method = Find(script.GetType(), name);
            if (method == null)
            {
                Debug.LogError("Method " + script.GetType().Name + "." + name + " not found");
                return null;
            }
            return Invoke(script, method, arg);
        }

        /// <summary>
        /// A message: calls the method when the script has it; says whether it had.
        /// </summary>
        internal static bool Message(Behaviour script, string name, object arg)
        {
            MethodInfo method = Find(script.GetType(), name);
            if (method == null)
                return false;
            Invoke(script, method, arg);
            return true;
        }

        static object Invoke(Behaviour script, MethodInfo method, object arg)
        {
            try
            {
                return method.Invoke(script, method.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + script.GetType().Name + "." + method.Name);
                return null;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Resume(Func<Coroutine, bool> ready)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!coroutines.Contains(c))
                    continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(c);
                    continue;
                }
                if (c.waiting is Coroutine inner ? inner.done : ready(c))
                    Advance(c);
            }
        }

        static void Advance(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                bool more;
                try
                {
                    more = c.stack.Peek().MoveNext();
                }
                catch (Exception e)
                {
                    Errors.Add(e);
                    Debug.LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + c.owner.GetType().Name);
                    more = false;
                    c.stack.Clear();
                    break;
                }
                if (!more)
                {
                    c.stack.Pop();
                    continue;
                }
                object current = c.stack.Peek().Current;
                if (current is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                // A yielded AsyncOperation resumes the coroutine on the next frame in this stub,
                // unlike Unity, which waits until the operation is done.
                c.waiting = current is YieldInstruction && !(current is AsyncOperation) ? current : null;
                c.frame = Time.frameCount;
                if (current is WaitForSeconds wait)
                    c.until = Time.time + wait.seconds;
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (ReferenceEquals(obj, null))
                return;
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                go.transform.parent?.children.Remove(go.transform);
                Remove(go);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        /// <summary>
        /// Neither this nor DestroyNow sends OnDisable or OnDestroy to the scripts it removes,
        /// unlike Unity, which sends both when it destroys an object or unloads a scene.
        /// </summary>
        static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray())
                Remove(child.gameObject);
            go.destroyed = true;
            foreach (Component c in go.components)
                c.destroyed = true;
            objects.Remove(go);
        }

        /// <summary>
        /// Destroys every root object that DontDestroyOnLoad did not keep, at once.
        /// </summary>
        internal static void Unload()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.kept).ToArray())
                Remove(go);
            coroutines.RemoveAll(c => c.owner.destroyed);
            invokes.RemoveAll(i => i.script.destroyed);
        }

        /// <summary>
        /// The renderer's stand-in: the active objects as a tree, with what each one shows.
        /// </summary>
        public static string Show(string name = null)
        {
            StringBuilder text = new StringBuilder();
            IEnumerable<GameObject> roots = name == null
                ? objects.Where(o => o.transform.parent == null)
                : objects.Where(o => o.name == name);
            foreach (GameObject go in roots.Where(o => o.activeInHierarchy))
                Show(go, 0, text);
            return text.ToString();
        }

        static void Show(GameObject go, int depth, StringBuilder text)
        {
            text.Append(new string(' ', depth * 2)).Append(go.name);
            if (go.tag != "Untagged")
                text.Append(" [").Append(go.tag).Append(']');
            foreach (Component c in go.components)
            {
                switch (c)
                {
                    case Text t:
                        text.Append(" text=\"").Append(t.text).Append('"');
                        break;
                    case Image i:
                        if (!i.enabled)
                            text.Append(" image=off");
                        text.Append(" alpha=").Append(i.alpha.ToString("0.##"));
                        if (i.fillAmount < 1f)
                            text.Append(" fill=").Append(i.fillAmount.ToString("0.##"));
                        if (i.sprite != null)
                            text.Append(" sprite=").Append(i.sprite.name);
                        break;
                    case Button b:
                        text.Append(b.interactable && b.enabled ? " (button)" : " (button off)");
                        break;
                    case Scrollbar s:
                        text.Append(" value=").Append(s.value.ToString("0.##"));
                        break;
                    case CanvasGroup g:
                        text.Append(" group=").Append(g.alpha.ToString("0.##"));
                        break;
                    case Animator a:
                        text.Append(" state=").Append(a.CurrentState);
                        break;
                }
            }
            if (!(go.transform is RectTransform))
                text.Append(" at ").Append(go.transform.position);
            text.AppendLine();
            foreach (Transform child in go.transform.children)
            {
                if (child.gameObject.activeSelf)
                    Show(child.gameObject, depth + 1, text);
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // A null message adds a null entry to Log and an empty console line in this stub,
            // unlike Unity, which logs the word Null.
            Write(message?.ToString());
        }

        public static void LogWarning(object message)
        {
            // Warnings and errors are told apart only by a text prefix in Log in this stub, unlike
            // Unity, which keeps the message as given and records its log type separately.
            Write("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Write("Error: " + message);
        }

        static void Write(string line)
        {
            Engine.Log.Add(line);
            Console.WriteLine(line);
        }
    }
}
