// Stand-in for the Unity engine: the components and assets that the game uses, each doing the
// plain work its callers need (no physics, rendering or sound is simulated).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component { public bool enabled = true; }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class Collision { }
    public class Rigidbody : Component { }
    public class HingeJoint : Component { public Rigidbody connectedBody; }

    public class AnimationState
    {
        public string name;
        public float speed = 1f;
    }

    public class Animation : Component, IEnumerable<AnimationState>
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name]
        {
            get
            {
                // An unknown clip name makes a new state here; Unity's indexer gives null.
                if (!states.ContainsKey(name)) states[name] = new AnimationState { name = name };
                return states[name];
            }
        }

        public void Play(string animation) { playing = this[animation].name; }
        public void CrossFade(string animation) { Play(animation); }
        public void Stop() { playing = null; }
        public bool IsPlaying(string name) => playing == name;

        public IEnumerator<AnimationState> GetEnumerator() => states.Values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class AudioSource : Component
    {
        public float pitch = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// This returns a shader for any name, unlike Unity, which returns null for a shader it
        /// can't find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color = new Color(1f, 1f, 1f, 1f);

        public Material(Shader shader) { this.shader = shader; }

        public void SetColor(string name, Color value)
        {
            if (name == "_Color") color = value;
        }
    }

    public class Sprite : Object { }
    public class Font : Object { }
    public enum TextAnchor { UpperLeft, MiddleCenter }
}
