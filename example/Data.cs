/*
 * Builds ScriptableObject assets from JSON files in the Data folder beside the running program.
 * Load creates an instance, and ReadInto walks its public instance fields, setting each from the
 * JSON property of the same name. The value comes from Value, which recurses into lists and nested
 * classes. Sprite references become cached blank white textures built from a name spec, and
 * GameObject references are looked up in the prefab table. Prefabs must therefore be registered
 * with AddPrefab before any asset that names them is loaded. Clear empties both tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

namespace PizzaHost
{
    /// <summary>
    /// Reads the game's data assets (src/Data/*.json) into their ScriptableObjects, as the engine
    /// loads an .asset: fields by name, sprites and prefabs by name.
    /// </summary>
    public static class Data
    {
        /// <summary>
        /// Keyed by the full spec including the size, so "clock" and "clock@32x32" are different
        /// sprites, though both textures are named "clock".
        /// </summary>
        static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static void Clear()
        {
            sprites.Clear();
            prefabs.Clear();
        }

        public static void AddPrefab(GameObject prefab) => prefabs[prefab.name] = prefab;
        /// <summary>
        /// A name that was never registered throws rather than returning null.
        /// </summary>
        public static GameObject Prefab(string name) =>
            prefabs.TryGetValue(name, out GameObject p) ? p : throw new KeyNotFoundException("no prefab named " + name);

        /// <summary>A blank placeholder sprite: "name" is 64x64, "name@WxH" is W by H.</summary>
        public static Sprite Sprite(string spec)
        {
            if (string.IsNullOrEmpty(spec)) return null;
            if (sprites.TryGetValue(spec, out Sprite s)) return s;
            // "egg_baked@24x24" gives a texture named "egg_baked", 24 by 24; the size part must
            // contain an 'x'.
            string[] parts = spec.Split('@');
            int w = 64, h = 64;
            if (parts.Length > 1)
            {
                string[] size = parts[1].Split('x');
                w = int.Parse(size[0]);
                h = int.Parse(size[1]);
            }
            var tex = new Texture2D(w, h) { name = parts[0] };
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    tex.SetPixel(x, y, Color.white);
            // The pivot is the centre, and the sprite is stored under its spec so later calls with
            // the same spec return it.
            return sprites[spec] = UnityEngine.Sprite.Create(tex, new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f));
        }

        public static T Load<T>(string file) where T : ScriptableObject
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Data", file);
            using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path));
            T asset = ScriptableObject.CreateInstance<T>();
            asset.name = Path.GetFileNameWithoutExtension(file);
            ReadInto(asset, doc.RootElement);
            return asset;
        }

        static void ReadInto(object target, JsonElement json)
        {
            foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                // A field present in the JSON is overwritten; a field that is absent and still
                // null gets a default from Empty, so strings, lists and nested objects are not
                // left null.
                if (json.TryGetProperty(f.Name, out JsonElement v)) f.SetValue(target, Value(f.FieldType, v));
                else if (f.GetValue(target) == null) f.SetValue(target, Empty(f.FieldType));
            }
        }

        /// <summary>
        /// Gives "" for strings, an empty List, a fresh instance with its own fields defaulted for
        /// other plain classes, and null for Unity objects; value-type fields are never null, so
        /// they never reach here.
        /// </summary>
        static object Empty(Type t) =>
            t == typeof(string) ? "" :
            t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? Activator.CreateInstance(t) :
            t.IsClass && !typeof(UnityEngine.Object).IsAssignableFrom(t) ? New(t, default) : null;

        static object New(Type t, JsonElement json)
        {
            object o = Activator.CreateInstance(t);
            // A default JsonElement is Undefined, not Object, so an empty object is read instead
            // and every field of the new instance gets its empty default.
            ReadInto(o, json.ValueKind == JsonValueKind.Object ? json : JsonDocument.Parse("{}").RootElement);
            return o;
        }

        /// <summary>
        /// Missing components read as 1: [1,0,0] gives Color(1,0,0,1), and [2] for a Vector3 gives
        /// (2,1,1).
        /// </summary>
        static float F(JsonElement e, int i) => e.GetArrayLength() > i ? e[i].GetSingle() : 1f;

        static object Value(Type t, JsonElement v)
        {
            if (t == typeof(string)) return v.GetString();
            if (t == typeof(int)) return v.GetInt32();
            if (t == typeof(float)) return v.GetSingle();
            if (t == typeof(bool)) return v.GetBoolean();
            // Enums are parsed by member name, and the match is case-sensitive.
            if (t.IsEnum) return Enum.Parse(t, v.GetString());
            if (t == typeof(Color)) return new Color(F(v, 0), F(v, 1), F(v, 2), F(v, 3));
            if (t == typeof(Vector3)) return new Vector3(F(v, 0), F(v, 1), F(v, 2));
            if (t == typeof(Sprite)) return Sprite(v.GetString());
            if (t == typeof(GameObject)) return Prefab(v.GetString());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (JsonElement e in v.EnumerateArray()) list.Add(Value(t.GetGenericArguments()[0], e));
                return list;
            }
            return New(t, v);
        }
    }
}
