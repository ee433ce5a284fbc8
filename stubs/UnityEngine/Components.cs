// Stand-in for the Unity engine, which can't run here: sound, sprites, the animator, 2D bodies
// and colliders, and the camera, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Component
    {
        float level = 1;
        double playingUntil = -1;

        public AudioClip clip;
        public float pitch = 1;

        public float volume { get => level; set => level = Mathf.Clamp(value, 0, 1); }

        /// <summary>True while any clip started on this source has game time left to run.</summary>
        public bool isPlaying => Engine.Now < playingUntil;

        public void Play() => Begin(clip);

        public void PlayOneShot(AudioClip oneShot) => Begin(oneShot);

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) =>
            Engine.Emit($"{clip.name} plays at {position}");

        void Begin(AudioClip started)
        {
            if (started == null) return;
            playingUntil = Math.Max(playingUntil, Engine.Now + started.length);
            Engine.Emit($"{started.name} plays on {gameObject.name}");
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class SpriteRenderer : Component
    {
        Sprite shown;

        public Sprite sprite
        {
            get => shown;
            set { shown = value; Engine.Emit($"{gameObject.name} sprite: {value?.name}"); }
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;

        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? (int)v : 0;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public void MovePosition(Vector2 target) => position = target;
    }

    /// <summary>A box of the given size around the object's position.</summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) <= (size.x + other.size.x) / 2 + 1e-4f
                && Math.Abs(a.y - b.y) <= (size.y + other.size.y) / 2 + 1e-4f;
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;

        internal Collision2D(Collider2D collider) => this.collider = collider;
    }

    /// <summary>An orthographic camera.</summary>
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public float aspect = 16f / 9;

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var centre = transform.position;
            return new Vector3(centre.x + (position.x - 0.5f) * 2 * orthographicSize * aspect,
                centre.y + (position.y - 0.5f) * 2 * orthographicSize, centre.z + position.z);
        }
    }
}
