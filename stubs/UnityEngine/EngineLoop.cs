// Stand-in for the Unity engine: its player loop. Only the host and the tests call this class:
// they register scenes, run frames or seconds, tap objects, press keys and read the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static bool loading;
        internal static int frame;
        internal static double time;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<Object> destroys = new List<Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly HashSet<int> pressed = new HashSet<int>();
        internal static readonly HashSet<int> down = new HashSet<int>();
        static AsyncOperation pendingLoad;
        static string pendingScene;
        static int loadFrame;
        static bool endOfFrame;

        public static readonly List<string> Log = new List<string>();
        public static bool Echo;
        public static bool QuitRequested { get; internal set; }
        public static string ActiveScene { get; private set; }
        public static Material LastBlit { get; internal set; }

        public static void RegisterScene(string name, Action builder)
        {
            scenes[name] = builder;
        }

        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.kept)
                {
                    DestroyNow(go);
                }
            }
            ActiveScene = name;
            int first = components.Count;
            loading = true;
            try
            {
                // An unregistered name throws KeyNotFoundException here, whereas Unity's LoadScene
                // logs an error and loads nothing.
                scenes[name]();
            }
            finally
            {
                loading = false;
            }
            foreach (Component c in components.GetRange(first, components.Count - first))
            {
                if (!c.destroyed && !c.awoken && c.gameObject.activeInHierarchy)
                {
                    Enable(c);
                }
            }
        }

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                Debug.Log("Scene '" + name + "' couldn't be loaded: it is not in the build");
                return new AsyncOperation();
            }
            pendingScene = name;
            pendingLoad = new AsyncOperation();
            loadFrame = frame;
            return pendingLoad;
        }

        public static void Frame()
        {
            frame++;
            // Every frame lasts a fixed sixtieth of a second times timeScale, unlike Unity, which
            // measures real frame time; at timeScale 0.5, deltaTime is about 0.0083 s.
            Time.deltaTime = Time.timeScale / 60f;
            time += Time.deltaTime;
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
            // A load's progress rises to 0.9 over 0.9 s of frames; then the new scene replaces the old.
            if (pendingScene != null)
            {
                pendingLoad.progress = Math.Min(0.9f, (frame - loadFrame) / 60f);
            }
            if (pendingScene != null && frame - loadFrame >= 54)
            {
                string name = pendingScene;
                AsyncOperation op = pendingLoad;
                pendingScene = null;
                LoadScene(name);
                op.progress = 1f;
                op.isDone = true;
            }
            foreach (Component c in components.ToArray())
            {
                if (!c.started && c.awoken && !c.destroyed && c is Behaviour b && b.isActiveAndEnabled)
                {
                    c.started = true;
                    Call(c, "Start");
                }
            }
            foreach (Component c in components.ToArray())
            {
                if (c.started && !c.destroyed && c is Behaviour b && b.isActiveAndEnabled)
                {
                    Call(c, "Update");
                }
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.endOfFrame < 0 && co.resumeFrame <= frame && co.resumeTime <= time + 1e-6)
                {
                    Step(co);
                }
            }
            foreach (var entry in invokes.ToArray())
            {
                if (entry.due <= time + 1e-6 && invokes.Remove(entry))
                {
                    // Call skips, without any message, a method name that no class on the owner's
                    // type chain declares, while Unity's Invoke logs that the method couldn't be
                    // called.
                    Call(entry.owner, entry.method);
                }
            }
            foreach (Camera cam in components.FindAll(c => c is Camera && ((Camera)c).isActiveAndEnabled))
            {
                foreach (Component c in cam.gameObject.components.ToArray())
                {
                    // OnRenderImage receives null for both source and destination here, while
                    // Unity passes the camera's render textures.
                    Call(c, "OnRenderImage", null, null);
                }
            }
            endOfFrame = true;
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.endOfFrame >= 0 && co.endOfFrame <= frame)
                {
                    Step(co);
                }
            }
            endOfFrame = false;
            foreach (Object o in destroys.ToArray())
            {
                DestroyNow(o);
            }
            destroys.Clear();
        }

        static void RunFrames(int count)
        {
            for (int i = 0; i < count && !QuitRequested; i++)
            {
                Frame();
            }
        }

        public static void RunSeconds(float seconds)
        {
            RunFrames(Math.Max(1, (int)Math.Ceiling(seconds * 60 - 1e-3)));
        }

        public static void Tap(GameObject target)
        {
            EventSystem.current.currentSelectedGameObject = target;
            Button button = target.GetComponent<Button>();
            try
            {
                if (button != null)
                {
                    if (button.interactable)
                    {
                        button.onClick.Invoke();
                    }
                }
                else
                {
                    foreach (Component c in target.components.ToArray())
                    {
                        (c as IPointerClickHandler)?.OnPointerClick(new PointerEventData());
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        public static List<T> FindActive<T>() where T : Behaviour
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t && t.isActiveAndEnabled)
                {
                    found.Add(t);
                }
            }
            return found;
        }

        public static void PressKey(KeyCode key)
        {
            pressed.Add((int)key);
        }

        public static void PressMouse(int button)
        {
            pressed.Add(-1 - button);
        }

        public static void ApplicationPause(bool paused)
        {
            foreach (Component c in components.ToArray())
            {
                Call(c, "OnApplicationPause", paused);
            }
        }

        public static void Quit()
        {
            PlayerPrefs.Save();
            QuitRequested = true;
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            pendingScene = null;
            Log.Clear();
            QuitRequested = false;
            Time.timeScale = 1;
            Advertisements.Advertisement.isInitialized = false;
        }

        internal static void Added(Component c)
        {
            if (!loading && c.gameObject.activeInHierarchy)
            {
                Enable(c);
            }
        }

        internal static void Enable(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (c is Behaviour b && b.enabled && !c.destroyed)
            {
                Call(c, "OnEnable");
            }
        }

        internal static void Call(Component target, string name, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name, args.Length), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == name && m.GetParameters().Length == args.Length);
                }
                methods[(type, name, args.Length)] = method;
            }
            if (method == null || target.destroyed)
            {
                return;
            }
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add((owner, method, time + delay));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            bool more;
            try
            {
                more = !co.owner.destroyed && co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(co);
                return;
            }
            co.endOfFrame = -1;
            co.resumeFrame = frame + 1;
            co.resumeTime = 0;
            if (co.routine.Current is WaitForSeconds wait)
            {
                co.resumeFrame = 0;
                co.resumeTime = time + wait.seconds;
            }
            else if (co.routine.Current is WaitForEndOfFrame)
            {
                co.endOfFrame = endOfFrame ? frame + 1 : frame;
            }
        }

        internal static void ScheduleDestroy(Object obj)
        {
            destroys.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            // Only GameObjects can be destroyed in this stub: any other Object throws
            // InvalidCastException, whereas Unity's Destroy also removes components and assets.
            GameObject go = (GameObject)obj;
            if (go.destroyed)
            {
                return;
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            go.destroyed = true;
            go.transform.SetParent(null);
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                if (c.awoken)
                {
                    Call(c, "OnDestroy");
                }
                c.destroyed = true;
                components.Remove(c);
                coroutines.RemoveAll(co => co.owner == c);
                invokes.RemoveAll(i => i.owner == c);
            }
        }
    }
}
