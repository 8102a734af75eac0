/*
 * Builds scene objects in code. UI creates an object with a RectTransform, then places and sizes
 * it under a parent. Each extension method adds one component, or sets one property, and returns
 * the component or the object so calls can chain. Camera and Canvas make the scaffolding every
 * scene builder starts from, and OrderSheet adds the order sheet that cooking scenes share. Button
 * and animation-event wiring goes through Engine.Wire and Engine.AddClipEvent, with targets and
 * methods named by string.
 */
using System;
using System.Linq;
using EngineHost;
using UnityEngine;
using UnityEngine.UI;

namespace PizzaHost
{
    /// <summary>Helpers the scene builders use to lay out objects as the editor would.</summary>
    public static class Build
    {
        /// <summary>A UI object (RectTransform) under `parent` at local (x, y), w by h.</summary>
        public static GameObject UI(string name, GameObject parent, float x = 0, float y = 0, float w = 100, float h = 100)
        {
            var go = new GameObject(name, typeof(RectTransform));
            // Passing false keeps the local values rather than the world position, so the
            // localPosition set next is measured from the parent; a null parent leaves a root
            // object.
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = new Vector3(x, y, 0);
            ((RectTransform)go.transform).sizeDelta = new Vector2(w, h);
            return go;
        }

        /// <summary>
        /// Returns the same object so it can sit in a chain, as in UI(...).Inactive().Img(...).
        /// </summary>
        public static GameObject Inactive(this GameObject go)
        {
            go.SetActive(false);
            return go;
        }

        public static GameObject Tagged(this GameObject go, string tag)
        {
            go.tag = tag;
            return go;
        }

        public static Image Img(this GameObject go, Sprite sprite = null)
        {
            Image i = go.AddComponent<Image>();
            i.sprite = sprite;
            return i;
        }

        public static Text Txt(this GameObject go, string text = "")
        {
            Text t = go.AddComponent<Text>();
            t.text = text;
            return t;
        }

        public static BoxCollider2D Box(this GameObject go, float w, float h, float ox = 0, float oy = 0)
        {
            BoxCollider2D c = go.AddComponent<BoxCollider2D>();
            c.size = new Vector2(w, h);
            c.offset = new Vector2(ox, oy);
            return c;
        }

        /// <summary>A Button whose onClick calls each (target, method[, argument]) in turn.</summary>
        public static Button Btn(this GameObject go, params (UnityEngine.Object target, string method, UnityEngine.Object arg)[] calls)
        {
            // An existing Button is reused, so calling Btn twice on one object adds more listeners
            // to the same onClick rather than adding a second Button.
            Button b = go.GetComponent<Button>() ?? go.AddComponent<Button>();
            foreach (var (target, method, arg) in calls) Engine.Wire(b.onClick, target, method, arg);
            return b;
        }
        /// <summary>
        /// A single call with no argument.
        /// </summary>
        public static Button Btn(this GameObject go, UnityEngine.Object target, string method) => go.Btn((target, method, null));

        /// <summary>An Animator with clip events given as "state:time:method".</summary>
        public static Animator Anim(this GameObject go, params string[] events)
        {
            Animator a = go.AddComponent<Animator>();
            foreach (string e in events)
            {
                // "TransitionShow:0.8:GoNextScene" splits into state "TransitionShow", time 0.8
                // and method "GoNextScene"; an event with fewer than three parts throws, and
                // Anim() with no events only adds the Animator.
                string[] p = e.Split(':');
                // The time is parsed with the invariant culture, so "0.8" reads the same whatever
                // the machine's locale.
                Engine.AddClipEvent(a, p[0], float.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture), p[2]);
            }
            return a;
        }

        public static AudioSource Audio(this GameObject go) => go.AddComponent<AudioSource>();

        public static GameObject Child(this GameObject go, int index) => go.transform.GetChild(index).gameObject;

        /// <summary>The scene's camera: "Main Camera", tagged MainCamera, with the scene's controller.</summary>
        public static T Camera<T>() where T : Component
        {
            var go = new GameObject("Main Camera").Tagged("MainCamera");
            go.AddComponent<UnityEngine.Camera>();
            // The caller gets the controller component T, not the Camera, and reaches the object
            // through it.
            return go.AddComponent<T>();
        }

        /// <summary>"Canvas" with MenuManager, PopUps and the transition screen whose "TransitionShow" ends in GoNextScene.</summary>
        public static (GameObject canvas, MenuManager menu) Canvas()
        {
            GameObject canvas = UI("Canvas", null, 0, 0, 1080, 1920);
            MenuManager menu = canvas.AddComponent<MenuManager>();
            // Scene builders later look up "PopUps" by name under the canvas, so this name must
            // stay as it is.
            UI("PopUps", canvas, 0, 0, 1080, 1920);
            GameObject holder = UI("TransitionScreenHolder", canvas, 0, 0, 1080, 1920);
            GameObject anim = UI("AnimationHolder", holder, 0, 0, 1080, 1920);
            anim.Anim("TransitionShow:0.8:GoNextScene");
            anim.AddComponent<animatorController>();
            return (canvas, menu);
        }

        /// <summary>The order sheet of a cooking scene: OrderBook (child 0 Text) shown at its point by the recipe button.</summary>
        public static void OrderSheet(GameObject canvas)
        {
            // The order of the children matters: child 0 is the text and child 1 is the close
            // button, which Child(1) below wires to Hide.
            GameObject sheet = UI("OrderBook", canvas, 900, 0, 600, 700).Inactive();
            UI("text", sheet, 0, 0, 550, 600).Txt();
            UI("close", sheet, 250, 300, 80, 80);
            OrderBook book = sheet.AddComponent<OrderBook>();
            sheet.AddComponent<Myinsert>();
            // The point is placed on the canvas, not inside the sheet, so it does not move with
            // the sheet.
            book.point = UI("recipePoint", canvas, 0, 200, 10, 10).transform;
            sheet.Child(1).Btn(book, "Hide");
            UI("recipe", canvas, -450, 850, 120, 120).Btn(book, "Show");
        }

        public static T[] Array<T>(params T[] items) => items;
        /// <summary>
        /// Copies the items into a new List, so builders can write list fields inline.
        /// </summary>
        public static System.Collections.Generic.List<T> List<T>(params T[] items) => items.ToList();
    }
}
