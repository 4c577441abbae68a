// Stand-in for the game engine's object model (UnityEngine 4.x API): Object, GameObject, Component,
// Transform, Behaviour and MonoBehaviour, with only the members the scripts of src/ call.
// Not a rebuilt engine: Host (Host.cs) plays the frames, messages and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object equals null and converts to false, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && this == null;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static void Destroy(Object obj) => Host.Destroy(obj);
        public static void DontDestroyOnLoad(Object target) => Host.KeepOnLoad(target);
        public static Object Instantiate(Object original) => Host.Instantiate(original);
        /// <summary>
        /// The rotation is ignored and only the position is set, whereas Unity also applies the
        /// rotation to the copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = Host.Instantiate(original);
            (copy is GameObject go ? go : ((Component)copy).gameObject).transform.position = position;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, kept, isPrefab;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Host.Register(this);
            AddComponent(typeof(Transform));
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Animation animation => GetComponent<Animation>();
        public Camera camera => GetComponent<Camera>();
        public Collider collider => GetComponent<Collider>();
        public Collider2D collider2D => GetComponent<Collider2D>();
        public GUITexture guiTexture => GetComponent<GUITexture>();

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // The old property: reads whether the object is active in the scene, writes its own state.
        public bool active { get => activeInHierarchy; set => Host.SetActive(this, value, false); }
        public void SetActiveRecursively(bool value) => Host.SetActive(this, value, true);

        public Component GetComponent(Type type) => components.Find(c => !c.destroyed && type.IsInstanceOfType(c));
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.owner = this;
            components.Add(component);
            Host.Added(component);
            return component;
        }

        public void SendMessage(string methodName) => Host.Send(this, methodName, false, null);
        public void SendMessage(string methodName, object value) => Host.Send(this, methodName, true, value);

        // Active objects only, as in the engine.
        public static GameObject Find(string name) => Host.Find(name);
    }

    public class Component : Object
    {
        internal GameObject owner;
        [NonSerialized] internal bool awoken;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public bool active { get => owner.active; set => owner.active = value; }
        public Renderer renderer => owner.renderer;
        public Rigidbody rigidbody => owner.rigidbody;
        public Animation animation => owner.animation;
        public Collider collider => owner.collider;
        public Collider2D collider2D => owner.collider2D;
        public GUITexture guiTexture => owner.guiTexture;

        public Component GetComponent(Type type) => owner.GetComponent(type);
        public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
        public void SendMessage(string methodName) => owner.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);
    }

    // Position, angles and children. World values are the parent's plus the local ones (no scale).
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        private Vector3 localAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position, worldAngles = eulerAngles;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                eulerAngles = worldAngles;
                Host.Parented(gameObject);
            }
        }
        public Transform GetChild(int index) => children[index];
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public Vector3 localEulerAngles
        {
            get => localAngles;
            set => localAngles = Angles(value);
        }
        public Vector3 eulerAngles
        {
            get => parent == null ? localAngles : Angles(parent.eulerAngles + localAngles);
            set => localEulerAngles = parent == null ? value : value - parent.eulerAngles;
        }
        public Vector3 up => Mathf.Turn(eulerAngles, Vector3.up);
        internal Vector3 TransformDirection(Vector3 direction) => Mathf.Turn(eulerAngles, direction);

        // Turns about the object's axes by adding to its angles (the scripts turn about one axis).
        public void Rotate(Vector3 eulers) => localEulerAngles = localAngles + eulers;
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
        private static Vector3 Angles(Vector3 v) => new Vector3(Mathf.Angle360(v.x), Mathf.Angle360(v.y), Mathf.Angle360(v.z));
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal object waitingFor;
        internal int yieldFrame, yieldStep;
        internal float resumeTime;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => Host.StartCoroutine(this, routine);
        /// <summary>
        /// This writes to the console, whereas Unity sends the message to the editor log through
        /// Debug.Log.
        /// </summary>
        public static void print(object message) => Console.WriteLine(message);
    }
}
