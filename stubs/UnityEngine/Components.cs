// Stand-in for the Unity engine's built-in components and input: trigger colliders, animators,
// particles, audio (logged, not heard), GUI state and the input the host feeds for a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A trigger sphere around the object's position.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public float radius = 1;
    }

    public class Rigidbody : Component
    {
        public Vector3 worldCenterOfMass { get { return transform.position; } }
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    /// <summary>Each bool parameter stands for the state of the same name: the state plays while it is set.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed = 1;

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(this); }
    }

    public struct AnimatorStateInfo
    {
        readonly Animator animator;
        internal AnimatorStateInfo(Animator animator) { this.animator = animator; }
        public bool IsName(string name) { return animator.GetBool(name); }
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
                return s;
            }
        }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>No sound is made: a played clip's name goes to the log.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { Debug.Log("Sound: " + clip.name); }
    }

    public class GUIStyle
    {
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public enum WrapMode { Once = 1 }

    public enum KeyCode { Escape = 27, P = 112 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    /// <summary>Keys and touches as the host feeds them for the coming frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly List<Touch> touches = new List<Touch>();
        static double lastTapEnd = -1;
        static int lastTapCount;

        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return pressed.Contains(key); }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        /// <summary>A key pressed and let go within the coming frame.</summary>
        public static void PressKey(KeyCode key) { pressed.Add(key); }

        /// <summary>A finger put down at, or moved to, a screen position.</summary>
        public static void SetTouch(int finger, Vector2 position)
        {
            int i = touches.FindIndex(t => t.fingerId == finger);
            if (i < 0)
            {
                // A tap that quickly follows the last one counts on, as on a phone.
                lastTapCount = Engine.realTime - lastTapEnd < 0.3 ? lastTapCount + 1 : 1;
                touches.Add(new Touch { fingerId = finger, position = position, phase = TouchPhase.Began, tapCount = lastTapCount });
                return;
            }
            Touch t = touches[i];
            t.deltaPosition = position - t.position;
            t.phase = t.deltaPosition == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved;
            t.position = position;
            touches[i] = t;
        }

        public static void ReleaseTouch(int finger)
        {
            int i = touches.FindIndex(t => t.fingerId == finger);
            if (i < 0) return;
            Touch t = touches[i];
            t.phase = TouchPhase.Ended;
            t.deltaPosition = Vector2.zero;
            touches[i] = t;
            lastTapEnd = Engine.realTime;
        }

        internal static void EndFrame()
        {
            pressed.Clear();
            touches.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < touches.Count; i++)
            {
                Touch t = touches[i];
                t.phase = TouchPhase.Stationary;
                t.deltaPosition = Vector2.zero;
                touches[i] = t;
            }
        }

        internal static void Clear()
        {
            pressed.Clear();
            touches.Clear();
        }
    }
}

namespace UnityEngine.EventSystems
{
}

namespace UnityEngine.Serialization
{
}
