// Stand-in for the Unity engine's host side (Unity is not available here): the frame loop, lifecycle messages, destroys, scenes, screen, input and pointer events. Only the host (example/, tests/) and the stand-ins call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // Other stand-in parts clear their static state on ResetHooks and advance on FrameHooks (after Update and coroutines, before LateUpdate).
        internal static event Action ResetHooks;
        internal static event Action FrameHooks;
        // LeanTween advances on UpdateHooks: in Unity its own Update steps the tweens, before coroutines resume.
        internal static event Action UpdateHooks;

        public static readonly List<string> OpenedUrls = new List<string>();
        // Exceptions thrown by project code that the engine called (logged and swallowed, as Unity does).
        public static readonly List<Exception> Exceptions = new List<Exception>();

        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<SceneData> scenes = new List<SceneData>();
        internal static readonly List<GameObject> assets = new List<GameObject>();
        internal static readonly List<(string path, Action build)> buildScenes = new List<(string, Action)>();
        internal static readonly List<AsyncOperation> sceneOps = new List<AsyncOperation>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly List<(Object obj, double due)> pendingDestroys = new List<(Object, double)>();
        static readonly HashSet<GameObject> dying = new HashSet<GameObject>();
        static SceneData active, building;
        internal static int suspend, prefabDepth;

        // ---------- world and frame loop ----------

        public static void Reset()
        {
            var all = AllObjects();
            foreach (var a in assets) Gather(a, all);
            foreach (var g in all) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
            foreach (var b in behaviours) b.destroyed = true;
            foreach (var c in coroutines) c.done = true;
            behaviours.Clear(); coroutines.Clear(); scenes.Clear(); assets.Clear(); buildScenes.Clear();
            sceneOps.Clear(); resources.Clear(); pendingDestroys.Clear(); dying.Clear();
            active = building = null;
            suspend = prefabDepth = 0;
            hovered = null;
            Time.t = 0; Time.dt = 0; Time.frameCount = 0;
            MousePosition = Vector3.zero;
            Array.Clear(mouseHeld); Array.Clear(mouseUp);
            keysHeld.Clear(); keysDown.Clear(); axes.Clear();
            // Screen and display go back to a fixed 1920x1080 in fullscreen, not to the size of a
            // real window or monitor as in Unity.
            screenW = displayW = 1920; screenH = displayH = 1080;
            Screen.fullScreen = true;
            Application.targetFrameRate = -1;
            PlayerPrefs.DropCache();
            OpenedUrls.Clear(); Exceptions.Clear();
            EventSystem.current = null;
            ResetHooks?.Invoke();
        }

        // One frame in Unity's order: Start, FixedUpdate, Update, UpdateHooks, coroutines, FrameHooks, LateUpdate, end-of-frame coroutines, destroys, scene loading.
        public static void Step(float dt = 1f / 60)
        {
            Time.frameCount++;
            Time.dt = dt; Time.t += dt;
            var list = behaviours.ToArray();
            foreach (var b in list)
                if (!b.destroyed && !b.started && b.isActiveAndEnabled) { b.started = true; Send(b, "Start"); }
            // FixedUpdate is sent exactly once per Step whatever dt is, whereas Unity calls it
            // zero or more times per frame, as many fixed timesteps as fit into the elapsed time.
            Broadcast(list, "FixedUpdate");
            Broadcast(list, "Update");
            if (UpdateHooks != null) foreach (Action h in UpdateHooks.GetInvocationList()) Guard(h);
            foreach (var c in coroutines.ToArray()) if (c.Ready(false)) c.Run();
            if (FrameHooks != null) foreach (Action h in FrameHooks.GetInvocationList()) Guard(h);
            Broadcast(list, "LateUpdate");
            foreach (var c in coroutines.ToArray()) if (c.Ready(true)) c.Run();
            // Scheduled destroys, zero-delay ones included, happen only here, after LateUpdate and
            // after the end-of-frame coroutines have resumed; Unity destroys before rendering, so
            // ahead of WaitForEndOfFrame resumptions.
            var due = pendingDestroys.FindAll(p => p.due <= Time.t + 1e-6);
            pendingDestroys.RemoveAll(p => p.due <= Time.t + 1e-6);
            foreach (var p in due) DestroyNow(p.obj);
            ProcessSceneOps();
            Array.Clear(mouseUp); keysDown.Clear(); axes.Clear();
            behaviours.RemoveAll(b => b.destroyed);
            coroutines.RemoveAll(c => c.done);
        }

        public static void Run(float seconds, float dt = 1f / 60)
        {
            int n = Math.Max(0, (int)Math.Ceiling(seconds / dt - 1e-4));
            for (int i = 0; i < n; i++) Step(dt);
        }

        static void Broadcast(Behaviour[] list, string message)
        {
            foreach (var b in list) if (b.started && !b.destroyed && b.isActiveAndEnabled) Send(b, message);
        }

        // ---------- messages and lifecycle ----------

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Finds a parameterless method by name, private ones of base classes included; the most derived wins.
        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(Behaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = m;
        }

        internal static void Send(Behaviour b, string message)
        {
            var m = Method(b.GetType(), message);
            if (m == null) return;
            try { if (m.Invoke(b, null) is IEnumerator e && b is MonoBehaviour mb) mb.StartCoroutine(e); }
            catch (Exception e) { LogException(e is TargetInvocationException t ? t.InnerException : e); }
        }

        static void Guard(Action a)
        {
            try { a(); } catch (Exception e) { LogException(e); }
        }

        internal static void LogException(Exception e)
        {
            Exceptions.Add(e);
            var lines = e.ToString().Split('\n');
            var shown = Array.FindAll(lines, l => !l.Contains("System.Reflection") && !l.Contains("InvokeStub_"));
            Console.WriteLine("Exception: " + string.Join("\n", shown, 0, Math.Min(4, shown.Length)).TrimEnd());
        }

        internal static bool Live(GameObject g) => !g.isAsset && suspend == 0 && !g.destroyed;

        internal static void Register(Component c)
        {
            if (c is Behaviour b && !c.go.isAsset) behaviours.Add(b);
        }

        // Awake once, then OnEnable if enabled; the object is active in the hierarchy.
        internal static void ActivateComponent(Component c)
        {
            if (!(c is Behaviour b) || b.destroyed) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.m_Enabled && !b.enableCalled && !b.destroyed && b.go.activeInHierarchy) { b.enableCalled = true; Send(b, "OnEnable"); }
        }

        internal static void ActivateTree(GameObject g)
        {
            if (g.isAsset || g.destroyed || !g.activeInHierarchy) return;
            foreach (var c in g.comps.ToArray()) if (c.go == g) ActivateComponent(c);
            foreach (var k in g.tr.kids.ToArray()) ActivateTree(k.go);
        }

        // Deactivation sends OnDisable and stops the coroutines of the whole subtree.
        static void DeactivateTree(GameObject g)
        {
            foreach (var c in g.comps.ToArray())
                if (c is Behaviour b)
                {
                    if (b.enableCalled) { b.enableCalled = false; Send(b, "OnDisable"); }
                    if (b is MonoBehaviour m) m.StopAllCoroutines();
                }
            foreach (var k in g.tr.kids.ToArray()) if (k.go.active) DeactivateTree(k.go);
        }

        internal static void ActiveChanged(GameObject g, bool wasActive)
        {
            bool now = g.activeInHierarchy;
            if (wasActive == now || !Live(g)) return;
            if (now) ActivateTree(g); else DeactivateTree(g);
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.m_Enabled == value) return;
            b.m_Enabled = value;
            if (b.destroyed || b.go == null || !Live(b.go) || !b.go.activeInHierarchy) return;
            if (value) ActivateComponent(b);
            else if (b.enableCalled) { b.enableCalled = false; Send(b, "OnDisable"); }
        }

        // A size change reaches the rect's behaviours and, through stretched anchors, its children.
        internal static void DimensionsChanged(RectTransform rt, Vector2 oldSize, Vector2 newSize)
        {
            if (oldSize == newSize || rt.go == null || !Live(rt.go)) return;
            foreach (var c in rt.go.comps.ToArray())
                if (c is Behaviour b && b.awoken && b.isActiveAndEnabled) Send(b, "OnRectTransformDimensionsChange");
            foreach (var k in rt.kids.ToArray())
                if (k is RectTransform kr) DimensionsChanged(kr, kr.SizeIn(oldSize), kr.SizeIn(newSize));
        }

        // ---------- destroying ----------

        internal static void ScheduleDestroy(Object o, float t)
        {
            if (o != null) pendingDestroys.Add((o, Time.t + t));
        }

        internal static void DestroyNow(Object o)
        {
            if (o == null) return;
            if (o is GameObject g) DestroyObject(g);
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c) DestroyComponent(c);
            else o.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b)
            {
                if (b.enableCalled) { b.enableCalled = false; Send(b, "OnDisable"); }
                if (b is MonoBehaviour m) m.StopAllCoroutines();
                if (b.awoken) Send(b, "OnDestroy");
            }
            c.go.comps.Remove(c);
            c.destroyed = true;
        }

        // OnDisable for the active subtree, then OnDestroy for every awoken behaviour, then the objects are gone.
        static void DestroyObject(GameObject g)
        {
            if (!dying.Add(g)) return;
            if (Live(g) && g.activeInHierarchy) DeactivateTree(g);
            var all = new List<GameObject>();
            Gather(g, all);
            foreach (var x in all)
                foreach (var c in x.comps.ToArray())
                    if (c is Behaviour b)
                    {
                        if (b is MonoBehaviour m) m.StopAllCoroutines();
                        if (b.awoken) Send(b, "OnDestroy");
                    }
            if (g.tr.par != null) g.tr.par.kids.Remove(g.tr); else RemoveRoot(g);
            foreach (var x in all) { x.destroyed = true; foreach (var c in x.comps) c.destroyed = true; }
            dying.Remove(g);
        }

        // ---------- objects and scenes ----------

        internal static void AddRoot(GameObject g, SceneData sd)
        {
            if (g.isAsset) { assets.Add(g); g.sceneData = null; return; }
            sd ??= building ?? active ?? DefaultScene();
            sd.roots.Add(g);
            g.sceneData = sd;
        }

        internal static void RemoveRoot(GameObject g)
        {
            if (g.isAsset) assets.Remove(g); else g.sceneData?.roots.Remove(g);
        }

        internal static SceneData SceneDataOf(GameObject g) => g.tr.root.go.sceneData;

        // Objects made before any scene is loaded live in an untitled scene (no path, build index -1).
        static SceneData DefaultScene()
        {
            var sd = new SceneData { loaded = true };
            scenes.Add(sd);
            return active = sd;
        }

        internal static List<GameObject> AllObjects()
        {
            var l = new List<GameObject>();
            foreach (var s in scenes) if (s.loaded) foreach (var r in s.roots) Gather(r, l);
            return l;
        }

        static void Gather(GameObject g, List<GameObject> l)
        {
            l.Add(g);
            foreach (var k in g.tr.kids) Gather(k.go, l);
        }

        // Objects made inside build are prefab assets: outside every scene, never awake, found by no Find; Instantiate makes live copies.
        public static GameObject Prefab(Func<GameObject> build)
        {
            prefabDepth++;
            try { return build(); } finally { prefabDepth--; }
        }

        public static void RegisterResource(string path, Object asset) => resources[path] = asset;

        public static void SetBuildScenes(params (string path, Action build)[] scenes)
        {
            buildScenes.Clear();
            buildScenes.AddRange(scenes);
        }

        // As a player starts: build index 0 loaded at once (Single), Awake/OnEnable run, Start comes with the first Step.
        public static void LoadFirstScene() => LoadScene(0, LoadSceneMode.Single);

        internal static int BuildIndexOf(string s)
        {
            for (int i = 0; i < buildScenes.Count; i++) if (buildScenes[i].path == s) return i;
            for (int i = 0; i < buildScenes.Count; i++)
            {
                var p = buildScenes[i].path;
                if (Path.ChangeExtension(p, null) == s || Path.GetFileNameWithoutExtension(p) == s) return i;
            }
            return -1;
        }

        static void LoadScene(int index, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single) foreach (var s in scenes.ToArray()) UnloadScene(s);
            var sd = new SceneData { path = buildScenes[index].path, buildIndex = index };
            scenes.Add(sd);
            if (active == null || mode == LoadSceneMode.Single) active = sd;
            var prev = building;
            building = sd;
            suspend++;
            try { buildScenes[index].build?.Invoke(); }
            finally { suspend--; building = prev; }
            sd.loaded = true;
            if (suspend == 0) foreach (var r in sd.roots.ToArray()) ActivateTree(r);
        }

        static void UnloadScene(SceneData sd)
        {
            foreach (var r in sd.roots.ToArray()) DestroyNow(r);
            sd.loaded = false;
            scenes.Remove(sd);
            if (active == sd) active = scenes.Count > 0 ? scenes[0] : null;
        }

        // Operations run one after another: a load takes a frame to reach 0.9 and activates in a later frame once allowed;
        // while it waits for activation, the operations queued after it wait too.
        static void ProcessSceneOps()
        {
            if (sceneOps.Count == 0) return;
            var op = sceneOps[0];
            if (op.isLoad)
            {
                if (op.prog < 0.9f) { op.prog = 0.9f; return; }
                if (!op.allowSceneActivation) return;
                sceneOps.RemoveAt(0);
                LoadScene(op.buildIndex, op.mode);
            }
            else
            {
                sceneOps.RemoveAt(0);
                if (op.unload.loaded) UnloadScene(op.unload);
            }
            op.prog = 1;
            op.done = true;
        }

        // ---------- screen ----------

        internal static int screenW = 1920, screenH = 1080, displayW = 1920, displayH = 1080;

        // Sets the window and the display (Display.main.systemWidth/Height) to the same size.
        public static void SetScreenSize(int w, int h)
        {
            displayW = w; displayH = h;
            ApplyScreenSize(w, h);
        }

        public static void SetDisplaySize(int w, int h) { displayW = w; displayH = h; }

        internal static void ApplyScreenSize(int w, int h)
        {
            var old = new Vector2(screenW, screenH);
            screenW = w; screenH = h;
            foreach (var g in AllObjects()) if (g.tr is RectTransform rt && rt.IsScreenRect) DimensionsChanged(rt, old, new Vector2(w, h));
        }

        // ---------- input ----------

        public static Vector3 MousePosition { get; set; }
        internal static readonly bool[] mouseHeld = new bool[3], mouseUp = new bool[3];
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        // Down/Up flags and axes last until the end of the next Step.
        public static void PressMouse(int button = 0) => mouseHeld[button] = true;
        public static void ReleaseMouse(int button = 0) { if (mouseHeld[button]) mouseUp[button] = true; mouseHeld[button] = false; }
        public static void PressKey(KeyCode key) { if (keysHeld.Add(key)) keysDown.Add(key); }
        public static void ReleaseKey(KeyCode key) => keysHeld.Remove(key);
        public static void SetAxis(string name, float value) => axes[name] = value;

        // ---------- pointer events ----------

        static GameObject hovered;

        static PointerEventData NewEvent(Vector2? position, int button)
        {
            if (position.HasValue) MousePosition = position.Value;
            // The position only sets the event and Input's mouse position; it plays no part in
            // choosing the object, which is always the one passed in, unlike Unity, where a
            // raycast at the position picks the topmost object.
            return new PointerEventData(EventSystem.current) { position = MousePosition, button = (PointerEventData.InputButton)button };
        }

        static bool Receives(Component c) => c is Behaviour b ? b.isActiveAndEnabled : c.go.activeInHierarchy;

        static bool Execute<T>(GameObject g, Action<T> f)
        {
            bool any = false;
            foreach (var c in g.comps.ToArray()) if (c is T h && Receives(c)) { any = true; Guard(() => f(h)); }
            return any;
        }

        // Like Unity's EventSystem: the first object up the parent chain with a live handler gets the event.
        static GameObject ExecuteHierarchy<T>(GameObject target, Action<T> f)
        {
            for (var t = target ? target.tr : null; t != null; t = t.par) if (Execute(t.go, f)) return t.go;
            return null;
        }

        static GameObject HandlerOf<T>(GameObject target)
        {
            for (var t = target ? target.tr : null; t != null; t = t.par)
                foreach (var c in t.go.comps) if (c is T && Receives(c)) return t.go;
            return null;
        }

        static List<GameObject> Chain(GameObject g)
        {
            var l = new List<GameObject>();
            for (var t = g ? g.tr : null; t != null; t = t.par) l.Add(t.go);
            return l;
        }

        // Like Unity's GraphicRaycaster: an object whose Graphics all have raycastTarget off is not hit,
        // so a press on it reaches nothing.
        static GameObject Hit(GameObject target) =>
            target && target.comps.Exists(c => c is UI.Graphic) && !target.comps.Exists(c => c is UI.Graphic g && g.raycastTarget) ? null : target;

        // PointerDown/PointerUp also press/release the mouse button that Input reports.
        public static void PointerDown(GameObject target, Vector2? position = null, int button = 0)
        {
            var e = NewEvent(position, button);
            PressMouse(button);
            ExecuteHierarchy<IPointerDownHandler>(Hit(target), h => h.OnPointerDown(e));
        }

        public static void PointerUp(GameObject target, Vector2? position = null, int button = 0)
        {
            var e = NewEvent(position, button);
            ReleaseMouse(button);
            ExecuteHierarchy<IPointerUpHandler>(Hit(target), h => h.OnPointerUp(e));
        }

        public static void Click(GameObject target, Vector2? position = null, int button = 0)
        {
            // The click goes out whether or not a PointerDown reached the same object; Unity only
            // clicks when press and release land on the same object.
            var e = NewEvent(position, button);
            ExecuteHierarchy<IPointerClickHandler>(Hit(target), h => h.OnPointerClick(e));
        }

        public static void Press(GameObject target, Vector2? position = null, int button = 0)
        {
            PointerDown(target, position, button);
            PointerUp(target, position, button);
            Click(target, position, button);
        }

        // Hover is tracked like Unity: entering an object exits the previously hovered objects that are not its ancestors
        // and enters every object up its chain that was not hovered yet.
        public static void PointerEnter(GameObject target, Vector2? position = null)
        {
            var e = NewEvent(position, 0);
            var was = Chain(hovered);
            // Hover skips Hit, so an object whose Graphics all have raycastTarget off is still
            // entered and exited, which Unity's raycast would not report.
            var now = Chain(target);
            foreach (var g in was) if (!now.Contains(g)) Execute<IPointerExitHandler>(g, h => h.OnPointerExit(e));
            foreach (var g in now) if (!was.Contains(g)) Execute<IPointerEnterHandler>(g, h => h.OnPointerEnter(e));
            hovered = target;
        }

        // The pointer leaves target and all its ancestors.
        public static void PointerExit(GameObject target, Vector2? position = null)
        {
            var e = NewEvent(position, 0);
            foreach (var g in Chain(target)) Execute<IPointerExitHandler>(g, h => h.OnPointerExit(e));
            hovered = null;
        }

        // Drag events go to the first object up the chain that handles IDragHandler, as in Unity.
        public static void BeginDrag(GameObject target, Vector2? position = null, int button = 0)
        {
            var e = NewEvent(position, button);
            var d = HandlerOf<IDragHandler>(target);
            if (d != null) Execute<IBeginDragHandler>(d, h => h.OnBeginDrag(e));
        }

        // Moves the mouse by delta as well.
        public static void Drag(GameObject target, Vector2 delta, int button = 0)
        {
            MousePosition += (Vector3)delta;
            var e = NewEvent(null, button);
            e.delta = delta;
            var d = HandlerOf<IDragHandler>(target);
            if (d != null) Execute<IDragHandler>(d, h => h.OnDrag(e));
        }

        public static void EndDrag(GameObject target, Vector2? position = null, int button = 0)
        {
            var e = NewEvent(position, button);
            var d = HandlerOf<IDragHandler>(target);
            if (d != null) Execute<IEndDragHandler>(d, h => h.OnEndDrag(e));
        }

        public static void Scroll(GameObject target, Vector2 scrollDelta)
        {
            var e = NewEvent(null, 0);
            e.scrollDelta = scrollDelta;
            // Scroll also skips Hit: it reaches handlers on an object whose Graphics all have
            // raycastTarget off, unlike presses here and unlike Unity.
            ExecuteHierarchy<IScrollHandler>(target, h => h.OnScroll(e));
        }
    }
}
