// Stand-in for UnityEngine's static services (Time, Input, Screen, Application, Handheld, Debug, GUI)
// and the components the game uses (Animator, AudioSource, TextMesh, renderers, ParticleSystem).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }

    public static class Time
    {
        /// <summary>
        /// Fixed at a thirtieth of a second here; Unity gives the measured time of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 30f;
    }

    /// <summary>Set by the player before each frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        static bool down, up;
        static KeyCode key;

        public static void SetFrame(Vector3 mouse, bool pressed = false, bool released = false, KeyCode held = KeyCode.None)
        {
            mousePosition = mouse; down = pressed; up = released; key = held;
        }
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKey(KeyCode k) => k != KeyCode.None && k == key;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 in this stub; Unity reports the real screen size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Application
    {
        public static string identifier => "com.example.zombietrain";
        public static void OpenURL(string url) => Console.WriteLine("open URL " + url);
        /// <summary>
        /// Only prints and sets PlayerLoop.QuitRequested here; Unity closes the running
        /// application.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("application quit");
            PlayerLoop.QuitRequested = true;
        }
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("vibrate");
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class GUIStyle { public int fontSize; }
    public class GUISkin { public GUIStyle button = new GUIStyle(); }

    /// <summary>IMGUI: a button is true on the pass after the player pressed its text.</summary>
    public static class GUI
    {
        public static GUISkin skin { get; } = new GUISkin();
        static List<string> drawing = new List<string>();
        public static IReadOnlyList<string> LastButtons { get; private set; } = new List<string>();
        public static string Pressed;

        internal static void BeginPass() => drawing = new List<string>();
        internal static void EndPass() { LastButtons = drawing; Pressed = null; }

        /// <summary>
        /// The position is ignored here: the result is true when the text equals Pressed, whereas
        /// Unity checks for a click inside the rectangle.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            drawing.Add(text);
            return text == Pressed;
        }
    }

    /// <summary>What a clip does: the method it calls as an animation event after Delay seconds (then every
    /// Repeat seconds, if set), its forward speed (root motion) and the local position it puts its object at.</summary>
    public class AnimationClip
    {
        public string Event;
        public float Delay, Repeat, Speed;
        public Vector3? Position;
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        public string entry;
        public string state { get; private set; }
        bool playback, entered;
        double stateTime, nextEvent;

        /// <summary>
        /// In this stub a trigger switches the state at once to the clip of the same name; Unity
        /// sets a trigger parameter that the controller's transitions act on.
        /// </summary>
        public void SetTrigger(string name)
        {
            if (state == name) return;
            state = name;
            stateTime = 0;
            nextEvent = clips.TryGetValue(name, out var c) ? c.Delay : -1;
            if (c?.Position is Vector3 at) transform.localPosition = at;
        }
        public void StartPlayback() => playback = true;
        public void StopPlayback() => playback = false;

        internal void Tick()
        {
            if (!entered) { entered = true; if (entry != null && state == null) SetTrigger(entry); }
            if (playback || destroyed || !enabled || !gameObject.activeInHierarchy || state == null || !clips.TryGetValue(state, out var clip)) return;
            stateTime += Time.deltaTime;
            if (clip.Speed != 0) transform.position += transform.forward * clip.Speed * Time.deltaTime;
            if (clip.Event != null && nextEvent >= 0 && stateTime >= nextEvent - 1e-4)
            {
                nextEvent = clip.Repeat > 0 ? nextEvent + clip.Repeat : -1;
                gameObject.SendMessage(clip.Event);
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public float length = 1f;
        public bool loop, mute;
        double playedAt = double.NaN;
        public bool isPlaying => !double.IsNaN(playedAt) && (loop || PlayerLoop.time < playedAt + length);
        public void Play() => playedAt = PlayerLoop.time;
        public void Stop() => playedAt = double.NaN;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        bool isEnabled = true;
        public bool enabled { get => isEnabled; set => isEnabled = value; }
        public Material[] materials = { new Material() };
        public Material material => materials[0];
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer { }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : Vector2.zero;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.UI
{
    /// <summary>The game imports UnityEngine.UI but uses none of its members; this keeps the namespace.</summary>
    public static class UnusedNamespace { }
}
