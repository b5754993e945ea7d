/*
 * Extension helpers that build scene objects in code: `Obj` creates and places a named object, and
 * the others add components to an object or set one property on it. Each chaining helper returns
 * the object or component it worked on, so calls can be strung together. `Label`, `Sprite` and
 * `Button` build on `Obj` and `Add`. `Button` gives its sprite the button's own name when no
 * sprite is passed.
 */
using System;
using UnityEngine;

namespace Player
{
    /// <summary>Small helpers that lay out scene objects; art is blank, sprites are names only.</summary>
    static class Build
    {
        public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null)
        {
            var go = new GameObject(name);
            if (tag != null) go.tag = tag;
            // With a null parent, `parent?.transform` is null and the object is put at the scene
            // root. Passing false keeps the transform local, so the position set next is relative
            // to the parent.
            go.transform.SetParent(parent?.transform, false);
            go.transform.localPosition = new Vector3(x, y, z);
            return go;
        }

        public static T Add<T>(this GameObject go, Action<T> set = null) where T : Component
        {
            T c = go.AddComponent<T>();
            // The setter runs right after `AddComponent`, before the caller sees the component, so
            // fields are filled in one expression.
            set?.Invoke(c);
            return c;
        }

        public static GameObject Scaled(this GameObject go, float s)
        {
            go.transform.localScale = new Vector3(s, s, s);
            return go;
        }

        public static GameObject Inactive(this GameObject go)
        {
            go.SetActive(false);
            return go;
        }

        public static GameObject Label(string name, GameObject parent, string text = "", float x = 0, float y = 0)
        {
            var go = Obj(name, parent, x, y);
            go.Add<UILabel>(l => l.text = text);
            return go;
        }

        public static GameObject Sprite(string name, GameObject parent, string sprite = "", float x = 0, float y = 0)
        {
            var go = Obj(name, parent, x, y);
            go.Add<UISprite>(s => s.spriteName = sprite);
            return go;
        }

        /// <summary>An NGUI button: sprite, collider and the handler the scene wires to its onClick.</summary>
        public static GameObject Button(string name, GameObject parent, EventDelegate.Callback onClick, float x = 0, float y = 0, string sprite = null)
        {
            // When no sprite is given, the name is used instead: `Button("ResumeClick",
            // pauseDialogue, cb)` shows the sprite "ResumeClick".
            var go = Sprite(name, parent, sprite ?? name, x, y);
            var button = go.Add<UIButton>(b => b.normalSprite = sprite ?? name);
            go.Add<BoxCollider>();
            // A null handler is allowed; callers that need the button's own component first add it
            // and then wire it through `OnClick`.
            if (onClick != null) button.onClick.Add(new EventDelegate(onClick));
            return go;
        }

        /// <summary>
        /// The object needs a `UIButton`, as `Button` adds; the handler is appended, so any
        /// handlers already wired still run.
        /// </summary>
        public static void OnClick(this GameObject go, EventDelegate.Callback onClick) => go.GetComponent<UIButton>().onClick.Add(new EventDelegate(onClick));

        /// <summary>A world box that raycasts and physics see.</summary>
        public static BoxCollider Box(this GameObject go, float sx, float sy, float sz, bool trigger = false)
            => go.Add<BoxCollider>(b => { b.size = new Vector3(sx, sy, sz); b.isTrigger = trigger; });

        public static SpriteRenderer SpriteArt(this GameObject go, string sprite)
            => go.Add<SpriteRenderer>(r => r.sprite = new Sprite(sprite));
    }
}
