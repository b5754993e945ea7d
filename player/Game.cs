/*
 * Drives the game from text commands. `Start` registers the scenes and loads the first one. Each
 * call to `Command` turns one command into one or more frames: a press held for a single frame, a
 * drag made of interpolated steps, a poster tracking change, a wait measured in frames, or a dump
 * of the scene or the saved prefs. `mouse` is the shared screen point. `Tap` and `Drag` set it
 * before they run frames, and `Frame` hands it to `Input` along with the press state.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Vuforia;

namespace Player
{
    /// <summary>Turns typed commands into frames, touches, key presses and the camera seeing the poster.</summary>
    public static class Game
    {
        /// <summary>
        /// Stays at its last value between commands, so a plain frame reports the pointer where the
        /// last tap or drag left it.
        /// </summary>
        static Vector3 mouse;

        public static void Start()
        {
            // The scenes are registered before the first load so that index 0 resolves; the quit
            // flag is cleared for a fresh run.
            Scenes.Register();
            PlayerLoop.QuitRequested = false;
            PlayerLoop.LoadScene(0);
        }

        /// <summary>
        /// The press or key is set for exactly one frame; afterwards the input is reset to the same
        /// position with nothing pressed.
        /// </summary>
        static void Frame(bool down = false, bool up = false, KeyCode key = KeyCode.None, Action input = null)
        {
            Input.SetFrame(mouse, down, up, key);
            PlayerLoop.Frame(input);
            Input.SetFrame(mouse);
        }

        /// <summary>Runs one command; false once the game has ended.</summary>
        public static bool Command(string line)
        {
            // The line splits into at most two parts, command and rest: "drag Bomb 10 20" gives
            // "drag" and "Bomb 10 20". A blank line runs no frame.
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            string arg = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "click": Click(arg); break;
                case "tap": Tap(arg); break;
                case "drag": Drag(arg); break;
                case "key":
                    // The key name must match a `KeyCode` member; an unknown name prints a message
                    // and runs no frame.
                    if (Enum.TryParse(arg, out KeyCode key)) Frame(key: key); else Console.WriteLine("unknown key " + arg);
                    break;
                case "gui":
                    GUI.Pressed = arg;
                    Frame();
                    break;
                case "track":
                    // "found" sets every tracker in the scene to TRACKED, and any other word sets
                    // them to NO_POSE, before a frame lets the handlers react.
                    foreach (var t in PlayerLoop.SceneComponents<TrackableBehaviour>())
                        t.SetStatus(arg == "found" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NO_POSE);
                    Frame();
                    break;
                case "wait":
                    // Seconds become frames at 30 per second, with at least one: "wait 2.5" runs
                    // 75 frames and "wait 0" runs 1. A quit during the wait ends it early.
                    int frames = Math.Max(1, (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 30));
                    for (int i = 0; i < frames && !PlayerLoop.QuitRequested; i++) Frame();
                    break;
                case "load":
                    UnityEngine.SceneManagement.SceneManager.LoadScene(arg);
                    Frame();
                    break;
                case "show":
                    Frame();
                    Show.Print();
                    break;
                case "prefs":
                    Frame();
                    // One frame runs first, so values saved during it show up in the listing.
                    foreach (var kv in PlayerPrefs.All) Console.WriteLine($"  {kv.Key} = {Convert.ToString(kv.Value, CultureInfo.InvariantCulture)}");
                    break;
                case "quit": return false;
                default: Console.WriteLine("unknown command " + words[0]); break;
            }
            // False once the game has asked to quit, so the caller stops reading commands.
            return !PlayerLoop.QuitRequested;
        }

        static void Click(string name)
        {
            UIButton pressed = null;
            // Found in the frame's input, so the page's scripts have started (as on a screen that was drawn).
            Frame(input: () =>
            {
                // NAME, or PARENT/NAME where two buttons share a name.
                var button = PlayerLoop.SceneComponents<UIButton>().FirstOrDefault(b => b.gameObject.activeInHierarchy
                    && (b.name == name || b.transform.parent != null && b.transform.parent.name + "/" + b.name == name));
                var collider = button?.GetComponent<BoxCollider>();
                if (button == null) Console.WriteLine("no button " + name);
                else if (!button.enabled || (collider != null && !collider.enabled) || Covered(button) || !Show.Visible(button.gameObject)) Console.WriteLine(name + " does not respond");
                else
                {
                    pressed = button;
                    button.onClick.ForEach(d => d.Execute());
                }
            });
            // The sprite is printed after the frame, so it shows any sprite change the click's
            // handlers made.
            var sprite = pressed?.GetComponent<UISprite>();
            if (sprite != null) Console.WriteLine($"  {name}: sprite {sprite.spriteName}");
        }

        /// <summary>An active, enabled Transparent takes the touches of the page's own buttons, which the scenes put
        /// right under the UI root, below it; the buttons of the panels shown above it still answer.</summary>
        static bool Covered(UIButton button)
        {
            var cover = GameObject.Find("Transparent");
            // Only buttons whose parent is named `Scenes.UIRoot` count as covered; a missing
            // Transparent, or one whose sprite is disabled, covers nothing.
            return cover != null && cover.GetComponent<UISprite>().enabled && button.transform.parent?.name == Scenes.UIRoot;
        }

        static bool PointOf(string name, out Vector3 point)
        {
            var go = GameObject.Find(name);
            // The object's world position is projected through the main camera to the screen point
            // the touch will use.
            point = go == null ? default : Camera.main.WorldToScreenPoint(go.transform.position);
            if (go == null) Console.WriteLine("nothing named " + name);
            return go != null;
        }

        static void Tap(string name)
        {
            // If the name is not found, no press is sent, but the release frame still runs.
            if (PointOf(name, out mouse)) Frame(down: true);
            Frame(up: true);
        }

        static void Drag(string arg)
        {
            string[] p = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Bad input prints the usage text and still runs one frame, like every other command.
            if (p.Length != 3 || !PointOf(p[0], out mouse)) { Console.WriteLine("drag NAME X Z"); Frame(); return; }
            // The two numbers become the end point's first two coordinates, in the same screen
            // space as `mouse`.
            var to = new Vector3(float.Parse(p[1], CultureInfo.InvariantCulture), float.Parse(p[2], CultureInfo.InvariantCulture), 0);
            Vector3 from = mouse;
            Frame(down: true);
            for (int i = 1; i <= 10; i++)
            {
                // Ten equal steps: from (100, 200) to (300, 200), step 1 puts the pointer at (120,
                // 200) and step 10 at (300, 200).
                mouse = from + (to - from) * (i / 10f);
                Frame();
            }
            Frame(up: true);
            // An extra frame after the release lets scripts react to the drop with nothing
            // pressed.
            Frame();
        }
    }
}
