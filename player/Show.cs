using System;
using System.Globalization;
using System.Linq;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    /// <summary>The screen as text: the scene, each visible text, sprite and fill, animations and IMGUI buttons.</summary>
    static class Show
    {
        const float UIHalfScreen = 5f;

        static bool Visible(GameObject go)
        {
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
                if (label != null && label.enabled) parts.Add(Quote(label.text) + (label.color.Equals(Color.white) ? "" : " " + label.color));
                var mesh = go.GetComponent<TextMesh>();
                if (mesh != null) parts.Add(Quote(mesh.text));
                var sprite = go.GetComponent<UISprite>();
                if (sprite != null && sprite.enabled && sprite.spriteName != "")
                    parts.Add("sprite " + sprite.spriteName + (sprite.fillAmount < 1f ? " fill " + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : ""));
                var sr = go.GetComponent<SpriteRenderer>();
                if (sr != null && sr.enabled && sr.sprite != null) parts.Add("sprite " + sr.sprite.name);
                var button = go.GetComponent<UIButton>();
                if (button != null && !button.enabled) parts.Add("disabled");
                var animator = go.GetComponent<Animator>();
                if (animator != null && animator.state != null) parts.Add("animation " + animator.state);
                var menu = go.GetComponent<MenuBase>();
                if (menu != null) parts.Add("status " + Quote(menu.Status));
                if (parts.Count > 0) Console.WriteLine($"  {go.name}: {string.Join(", ", parts)}");
            }
            foreach (var text in GUI.LastButtons) Console.WriteLine("  [button] " + Quote(text));
        }

        static string Quote(string s) => "\"" + s.Replace("\n", "\\n") + "\"";
    }
}
