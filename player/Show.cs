/*
 * Prints the current frame as text: the active scene's name, then one indented line per active,
 * visible object that has something to report, then the button texts of the last IMGUI pass.
 * Visible judges what is on screen from the scales up the parent chain and, under UI Root, a
 * position bound. Print gathers each object's parts from its components, and Place turns a
 * sprite's world position into screen coordinates and a rounded heading.
 */
using System;
using System.Globalization;
using System.Linq;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    /// <summary>The screen as text: the scene, each visible text, sprite and fill, where the field's art is and
    /// where it heads, animations, playing sounds, scrolling textures and IMGUI buttons.</summary>
    static class Show
    {
        /// <summary>
        /// Half-size of the screen in world units for objects under UI Root; a dialogue tweened to
        /// x = -50, as the pause dialogues are when closed, counts as off screen.
        /// </summary>
        const float UIHalfScreen = 5f;

        public static bool Visible(GameObject go)
        {
            // Walks from the object up to its top parent: a zero x or y scale on any of them hides
            // it, and the bound applies only when the top parent is UI Root, using the object's
            // own world position.
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                Vector3 s = t.localScale;
                if (s.x == 0 || s.y == 0) return false;
                if (t.parent == null && t.name == Scenes.UIRoot)
                {
                    Vector3 p = go.transform.position;
                    return Math.Abs(p.x) < UIHalfScreen && Math.Abs(p.y) < UIHalfScreen;
                }
            }
            return true;
        }

        public static void Print()
        {
            Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
            foreach (var go in PlayerLoop.SceneComponents<Transform>().Select(t => t.gameObject).Where(g => g.activeInHierarchy && Visible(g)).ToList())
            {
                var parts = new System.Collections.Generic.List<string>();
                var label = go.GetComponent<UILabel>();
                // White is the widget's default colour, so only other colours are printed.
                if (label != null && label.enabled) parts.Add(Quote(label.text) + (label.color.Equals(Color.white) ? "" : " " + label.color));
                var mesh = go.GetComponent<TextMesh>();
                if (mesh != null) parts.Add(Quote(mesh.text));
                var sprite = go.GetComponent<UISprite>();
                // Fill is shown only below full; 0.5 prints as "fill 0.50" with a dot in any
                // culture.
                if (sprite != null && sprite.enabled && sprite.spriteName != "")
                    parts.Add("sprite " + sprite.spriteName + (sprite.fillAmount < 1f ? " fill " + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : ""));
                var sr = go.GetComponent<SpriteRenderer>();
                if (sr != null && sr.enabled && sr.sprite != null) parts.Add("sprite " + sr.sprite.name + Place(go.transform));
                var button = go.GetComponent<UIButton>();
                if (button != null && !button.enabled) parts.Add("disabled");
                var animator = go.GetComponent<Animator>();
                if (animator != null && animator.state != null) parts.Add("animation " + animator.state);
                var audio = go.GetComponent<AudioSource>();
                if (audio != null && audio.isPlaying) parts.Add(audio.mute ? "playing, muted" : "playing");
                var meshRenderer = go.GetComponent<MeshRenderer>();
                Vector2 offset = meshRenderer == null ? Vector2.zero : meshRenderer.material.GetTextureOffset("_MainTex");
                if (offset.x != 0 || offset.y != 0) parts.Add("texture offset " + offset);
                var scroll = go.GetComponent<UIScrollBar>();
                if (scroll != null) parts.Add("value " + scroll.value.ToString("0.00", CultureInfo.InvariantCulture));
                var menu = go.GetComponent<MenuBase>();
                if (menu != null) parts.Add("status " + Quote(menu.Status));
                // Objects with nothing to show, such as plain containers, print no line.
                if (parts.Count > 0) Console.WriteLine($"  {go.name}: {string.Join(", ", parts)}");
            }
            foreach (var text in GUI.LastButtons) Console.WriteLine("  [button] " + Quote(text));
        }

        /// <summary>Where art (the field's, outside the UI) is on the screen (x, z) and, when it is turned, its heading in degrees.</summary>
        static string Place(Transform t)
        {
            Vector3 at = Camera.main.WorldToScreenPoint(t.position), forward = t.forward;
            // Atan2 of x and z gives degrees from +z towards +x; adding 360 and taking the
            // remainder turns -90, facing along -x, into 270.
            double heading = (Math.Round(Math.Atan2(forward.x, forward.z) * 180 / Math.PI) + 360) % 360;
            return string.Format(CultureInfo.InvariantCulture, " at ({0:0.0}, {1:0.0})", at.x, at.y) + (heading == 0 ? "" : " heading " + heading);
        }

        static string Quote(string s) => "\"" + s.Replace("\n", "\\n") + "\"";
    }
}
