// Stand-in for the game engine's built-in components and assets (UnityEngine 4.x API): plain state
// holders with only the members the scripts of src/ use. No rendering, sound or physics runs here;
// the host sets angles and velocities and calls the trigger and collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// The size is ignored and nothing is created here, whereas Unity makes a texture of that
        /// width and height.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        /// <summary>
        /// Only "_MainTex" is stored and any other property name is dropped, whereas Unity sets any
        /// texture property.
        /// </summary>
        public void SetTextureOffset(string propertyName, Vector2 offset) { if (propertyName == "_MainTex") mainTextureOffset = offset; }
    }

    public class Renderer : Component
    {
        public Material[] materials = { new Material() };
        public Material material { get => materials[0]; set => materials[0] = value; }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float drag, angularDrag = 0.05f;
        public bool useGravity = true;
        private bool sleeping;

        // Forces change the velocities at once (a force over one physics step); nothing moves the body.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { velocity += Change(force, mode); sleeping = false; }
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.TransformDirection(force), mode);
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { angularVelocity += Change(torque, mode); sleeping = false; }
        public bool IsSleeping() => sleeping;
        public void Sleep() { sleeping = true; velocity = angularVelocity = new Vector3(); }

        private Vector3 Change(Vector3 f, ForceMode mode) =>
            mode == ForceMode.Impulse ? f : f * Time.fixedDeltaTime;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1), center;
        internal bool Contains(Vector2 p)
        {
            var c = transform.position + (Vector3)center;
            return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Camera : Behaviour
    {
        // Always orthographic.
        public float nearClipPlane = 0.3f;
        internal float orthographicSize = 5;
        internal float aspect => (float)Screen.width / Screen.height;

        public static Camera main => Host.MainCamera();
        public static Camera mainCamera => main;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
                               c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }
    }

    // Screen rectangle: position in screen fractions plus pixelInset in pixels.
    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition)
        {
            var p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y,
                            pixelInset.width, pixelInset.height).Contains(screenPosition);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool playOnAwake = true, isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AnimationState
    {
        public float speed = 1, time, length = 1;
    }

    public class Animation : Behaviour
    {
        [NonSerialized] private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>
        /// Any name gives a state, created on first use, whereas Unity gives null for a clip the
        /// component does not have.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
        /// <summary>
        /// This always answers true and plays nothing, whereas Unity returns false when the clip
        /// cannot be played.
        /// </summary>
        public bool Play(string animation) => true;
    }
}
