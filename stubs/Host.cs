// Stand-in for the part of the game engine that runs a scene (not a rebuilt engine): it keeps the
// scene's objects, plays a frame (Start, FixedUpdate, Update, coroutines, deferred Destroy and level
// loads), sends messages by name, copies objects for Instantiate, and lets the example and the tests
// build scenes, feed touches and keys, and call the trigger and collision messages a physics engine
// would call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        private static readonly List<GameObject> scene = new List<GameObject>();
        private static readonly List<MonoBehaviour> startPending = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> callbacks = new Dictionary<(Type, string), MethodInfo>();
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static string levelToLoad;
        private static int building, frame, fixedSteps;
        private static float fixedTime;

        /// <summary>Builders of the scenes by name; a level load builds the named scene with them.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested;
        /// <summary>Called at a frame's end just before a level load clears the scene.</summary>
        public static Action BeforeLoad;
        public static IReadOnlyDictionary<string, object> Prefs => PlayerPrefs.values;
        internal static float FrameTime = 0.02f;

        public static void Reset()
        {
            scene.Clear(); startPending.Clear(); coroutines.Clear(); destroyQueue.Clear(); OpenedUrls.Clear();
            PlayerPrefs.DeleteAll();
            levelToLoad = null; QuitRequested = false; BeforeLoad = null;
            frame = fixedSteps = 0; fixedTime = Time.now = Time.frameDelta = 0; Time.timeScale = 1;
            Input.current = new Touch[0]; Input.keyDown = KeyCode.None;
            Screen.width = 1280; Screen.height = 720; AudioListener.volume = 1;
            Application.loadedLevelName = "";
        }

        /// <summary>Builds objects as a scene load does: Awake and OnEnable run once all of them exist.</summary>
        public static void Build(Action build)
        {
            building++;
            try { build(); }
            finally { if (--building == 0) WakeAll(); }
        }

        /// <summary>Makes an object an asset (a prefab): out of the scene, copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.isPrefab = true;
            scene.Remove(go);
            foreach (Transform child in go.transform) Prefab(child.gameObject);
            return go;
        }

        /// <summary>Loads a scene at once: the engine's start of the game.</summary>
        public static void LoadScene(string name)
        {
            foreach (var go in scene.Where(g => g.transform.parent == null && !g.kept).ToList()) DestroyNow(go);
            Application.loadedLevelName = name;
            if (Scenes.TryGetValue(name, out var build)) Build(build);
        }

        public static void Frame(params Touch[] touches) => Frame(KeyCode.None, touches);

        public static void Frame(KeyCode key, params Touch[] touches)
        {
            Input.current = touches; Input.keyDown = key;
            frame++;
            Time.frameDelta = FrameTime * Time.timeScale;
            Time.now += Time.frameDelta;
            foreach (var mb in startPending.ToList())
            {
                if (mb.destroyed) startPending.Remove(mb);
                else if (!mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    startPending.Remove(mb);
                    Call(mb, "Start");
                }
            }
            fixedTime += Time.frameDelta;
            while (fixedTime >= Time.fixedDeltaTime - 1e-5f)
            {
                fixedTime -= Time.fixedDeltaTime;
                fixedSteps++;
                Time.inFixedStep = true;
                try { CallAll("FixedUpdate"); Resume(true); }
                finally { Time.inFixedStep = false; }
            }
            // Only FixedUpdate and Update are called in a frame. This stub never calls LateUpdate,
            // unlike Unity, which calls it on every enabled script after Update.
            CallAll("Update");
            Resume(false);
            while (destroyQueue.Count > 0)
            {
                var obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (obj is GameObject go) DestroyNow(go);
                else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            if (levelToLoad != null) { BeforeLoad?.Invoke(); var name = levelToLoad; levelToLoad = null; LoadScene(name); }
            Input.current = new Touch[0]; Input.keyDown = KeyCode.None;
        }

        /// <summary>Plays frames for this many seconds of real time.</summary>
        public static void Play(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        public static Touch Touch(Vector2 position, TouchPhase phase) => new Touch { position = position, phase = phase };

        /// <summary>A finger put down and lifted at a screen point, one frame each.</summary>
        public static void Tap(Vector2 position)
        {
            Frame(Touch(position, TouchPhase.Began));
            Frame(Touch(position, TouchPhase.Ended));
        }

        public static void Tap(GameObject go) => Tap(ScreenPointOf(go));

        /// <summary>Where an object shows on screen: a GUITexture's middle, else its place seen by the main camera.</summary>
        public static Vector2 ScreenPointOf(GameObject go)
        {
            var p = go.transform.position;
            var gui = go.guiTexture;
            if (gui != null)
                return new Vector2(p.x * Screen.width + gui.pixelInset.x + gui.pixelInset.width / 2,
                                   p.y * Screen.height + gui.pixelInset.y + gui.pixelInset.height / 2);
            var cam = Camera.main;
            var c = cam.transform.position;
            return new Vector2(((p.x - c.x) / (2 * cam.orthographicSize * cam.aspect) + 0.5f) * Screen.width,
                               ((p.y - c.y) / (2 * cam.orthographicSize) + 0.5f) * Screen.height);
        }

        /// <summary>The physics engine's call when two objects' colliders meet as triggers.</summary>
        public static void Trigger(GameObject a, GameObject b)
        {
            // Messages go out with no check of rigidbodies, isTrigger flags or collider overlap.
            // Unity sends OnTriggerEnter only when the colliders touch, at least one is a trigger
            // and one has a Rigidbody.
            Send(a, "OnTriggerEnter", true, b.collider, true);
            Send(b, "OnTriggerEnter", true, a.collider, true);
        }

        /// <summary>The physics engine's call when two objects collide.</summary>
        public static void Collide(GameObject a, GameObject b)
        {
            Send(a, "OnCollisionEnter", true, new Collision { gameObject = b }, true);
            Send(b, "OnCollisionEnter", true, new Collision { gameObject = a }, true);
        }

        internal static void Register(GameObject go) => scene.Add(go);

        internal static void Parented(GameObject go)
        {
            var parent = go.transform.parent;
            if (parent != null && parent.gameObject.isPrefab && !go.isPrefab) Prefab(go);
        }

        internal static void Added(Component c)
        {
            if (building == 0 && !c.gameObject.isPrefab && c.gameObject.activeInHierarchy) Wake(c);
        }

        internal static void SetActive(GameObject go, bool value, bool recursive)
        {
            var tree = Tree(go).ToList();
            var wasActive = tree.Where(g => g.activeInHierarchy).ToList();
            foreach (var g in recursive ? tree : new List<GameObject> { go }) g.activeSelf = value;
            if (go.isPrefab) return;
            foreach (var g in tree.Where(g => g.activeInHierarchy && !wasActive.Contains(g)))
                foreach (var c in g.components.ToList())
                    if (c.awoken || building == 0) Wake(c);
        }

        internal static GameObject Find(string name) =>
            scene.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);

        internal static Camera MainCamera() =>
            scene.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.camera).FirstOrDefault(c => c != null && c.enabled);

        internal static Collider2D ColliderAt(Vector2 point) =>
            scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<BoxCollider2D>())
                 .FirstOrDefault(c => c != null && c.enabled && c.Contains(point));

        internal static void RequestLoad(string name) => levelToLoad = name;

        internal static void Destroy(Object obj) { if (obj != null) destroyQueue.Add(obj); }

        internal static void KeepOnLoad(Object obj)
        {
            var go = obj as GameObject ?? ((Component)obj).gameObject;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.kept = true;
        }

        internal static Object Instantiate(Object original)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            building++;
            try
            {
                var copy = Copy(source, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map.Where(p => p.Key is Component).ToList()) CopyFields((Component)pair.Key, (Component)pair.Value, map);
                copy.transform.localPosition = source.transform.position;
                copy.transform.localEulerAngles = source.transform.eulerAngles;
            }
            finally { if (--building == 0) WakeAll(); }
            return map[original];
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = owner };
            Step(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        internal static void Send(GameObject go, string name, bool hasValue, object value, bool quiet = false)
        {
            bool received = false;
            // Inactive objects get no messages, as in the engine.
            foreach (var mb in go.components.OfType<MonoBehaviour>().Where(m => !m.destroyed && go.activeInHierarchy).ToList())
            {
                var methods = mb.GetType().GetMethods(AnyInstance).Where(m => m.Name == name && m.GetParameters().Length <= 1).ToList();
                var method = methods.FirstOrDefault(m => m.GetParameters().Length == (hasValue ? 1 : 0)) ?? methods.FirstOrDefault();
                if (method == null) continue;
                received = true;
                var parameters = method.GetParameters();
                Invoke(mb, method, parameters.Length == 0 ? new object[0] : new[] { Convert(value, parameters[0].ParameterType) });
            }
            if (!received && !quiet) Console.Error.WriteLine($"SendMessage {name} has no receiver! (object \"{go.name}\")");
        }

        private static object Convert(object value, Type type) =>
            value == null ? (type.IsValueType ? Activator.CreateInstance(type) : null)
            : type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type);

        private static void Call(MonoBehaviour mb, string name)
        {
            var key = (mb.GetType(), name);
            if (!callbacks.TryGetValue(key, out var method))
                callbacks[key] = method = mb.GetType().GetMethod(name, AnyInstance, null, Type.EmptyTypes, null);
            if (method != null) Invoke(mb, method, new object[0]);
        }

        private static void Invoke(MonoBehaviour mb, MethodInfo method, object[] args)
        {
            object result;
            try { result = method.Invoke(mb, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            if (result is IEnumerator routine) StartCoroutine(mb, routine);
        }

        private static void CallAll(string name)
        {
            foreach (var go in scene.ToList())
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (mb.started && mb.enabled && !mb.destroyed && go.activeInHierarchy) Call(mb, name);
        }

        private static void Wake(Component c)
        {
            if (c.destroyed) return;
            var mb = c as MonoBehaviour;
            if (!c.awoken)
            {
                c.awoken = true;
                if (c is AudioSource audio && audio.playOnAwake) audio.Play();
                if (mb == null) return;
                Call(mb, "Awake");
                startPending.Add(mb);
            }
            if (mb != null && mb.enabled && !mb.destroyed) Call(mb, "OnEnable");
        }

        private static void WakeAll()
        {
            foreach (var go in scene.ToList())
                foreach (var c in go.components.ToList())
                    if (!c.awoken && go.activeInHierarchy) Wake(c);
        }

        private static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext()) { c.done = true; return; }
            c.waitingFor = c.routine.Current;
            c.yieldFrame = frame;
            c.yieldStep = fixedSteps;
            if (c.waitingFor is WaitForSeconds wait) c.resumeTime = Time.now + wait.seconds;
        }

        private static void Resume(bool fixedStep)
        {
            foreach (var c in coroutines.ToList())
            {
                if (!c.done && (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)) c.done = true;
                if (c.done) { coroutines.Remove(c); continue; }
                bool ready = c.waitingFor switch
                {
                    WaitForFixedUpdate _ => fixedStep && fixedSteps > c.yieldStep,
                    _ when fixedStep => false,
                    WaitForSeconds _ => Time.now >= c.resumeTime - 1e-4f,
                    Coroutine inner => inner.done,
                    _ => c.yieldFrame < frame
                };
                if (!ready) continue;
                Step(c);
                if (c.done) coroutines.Remove(c);
            }
        }

        private static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.ToList().SelectMany(t => Tree(t.gameObject)));

        private static void DestroyNow(GameObject go)
        {
            // Objects are marked destroyed without any OnDisable or OnDestroy call, unlike Unity,
            // which calls both on the scripts of a destroyed object.
            foreach (var g in Tree(go).ToList())
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
                scene.Remove(g);
            }
            go.transform.parent?.children.Remove(go.transform);
        }

        private static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components.Skip(1).Where(c => !c.destroyed)) map[c] = go.AddComponent(c.GetType());
            foreach (Transform child in source.transform)
            {
                var copy = Copy(child.gameObject, map);
                copy.transform.parentTransform = go.transform;
                go.transform.children.Add(copy.transform);
            }
            return go;
        }

        // Copies what the engine saves of a component: every field of its own components, the public
        // fields of scripts. References into the copied tree point at the copies.
        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var field in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
                {
                    // Non-public script fields are skipped even when marked SerializeField, unlike
                    // Unity's Instantiate, which copies them.
                    if (field.IsDefined(typeof(NonSerializedAttribute)) || field.IsInitOnly || (!field.IsPublic && t.Namespace != "UnityEngine")) continue;
                    var value = field.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out var mapped)) value = mapped;
                    else if (value is Material[] materials)
                        value = materials.Select(m => new Material { name = m.name, color = m.color, mainTexture = m.mainTexture, mainTextureOffset = m.mainTextureOffset }).ToArray();
                    field.SetValue(to, value);
                }
        }
    }
}
