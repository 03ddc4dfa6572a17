// Stand-in for the Unity engine's AssetBundle: a bundle is the folder assets/<bundle>/, an asset its <name>.json.
// A view becomes a GameObject tree (a prefab, outside the scene, to clone with Object.Instantiate);
// a table becomes its ScriptableObject; anything else is a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        internal static bool s_loading;
        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
        readonly string _path;

        AssetBundle(string path) { _path = path; name = Path.GetFileName(path); }

        public static AssetBundle LoadFromFile(string path)
        {
            return Directory.Exists(path) ? new AssetBundle(path) : null;
        }

        /// <summary>
        /// Empty body: nothing is freed here, unlike Unity, which unloads the bundle and, when the
        /// argument is true, destroys the assets loaded from it.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { }

        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }

        public Object LoadAsset(string name, Type type)
        {
            string file = Path.Combine(_path, name + ".json");
            if (!File.Exists(file)) return null;
            string json = File.ReadAllText(file);
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                var so = (ScriptableObject)JsonSerializer.Deserialize(json, type, JsonUtility.s_options);
                so.name = name;
                return so;
            }
            if (type == typeof(TextAsset)) return new TextAsset(json) { name = name };
            s_loading = true;
            try
            {
                using var doc = JsonDocument.Parse(json);
                return build(doc.RootElement);
            }
            finally
            {
                s_loading = false;
            }
        }

        static GameObject build(JsonElement e)
        {
            var go = new GameObject(e.GetProperty("name").GetString());
            if (e.TryGetProperty("active", out var active)) go._active_self = active.GetBoolean();
            if (e.TryGetProperty("layer", out var layer)) go.layer = layer.GetInt32();
            if (e.TryGetProperty("components", out var comps))
            {
                foreach (var c in comps.EnumerateArray())
                {
                    bool plain = c.ValueKind == JsonValueKind.String;
                    var comp = go.AddComponentRaw(componentType(plain ? c.GetString() : c.GetProperty("type").GetString()));
                    if (!plain) setValues(comp, c);
                }
            }
            if (e.TryGetProperty("children", out var children))
            {
                foreach (var child in children.EnumerateArray()) build(child).transform.SetParent(go.transform);
            }
            return go;
        }

        static void setValues(Component comp, JsonElement values)
        {
            foreach (var p in values.EnumerateObject())
            {
                if (p.Name == "type") continue;
                if (comp is Animation anim && p.Name == "clips")
                {
                    foreach (var clip in p.Value.EnumerateObject()) anim.AddClip(clip.Name, clip.Value.GetSingle());
                    continue;
                }
                var prop = comp.GetType().GetProperty(p.Name);
                if (prop != null) prop.SetValue(comp, JsonSerializer.Deserialize(p.Value.GetRawText(), prop.PropertyType, JsonUtility.s_options));
                var field = comp.GetType().GetField(p.Name);
                if (field != null) field.SetValue(comp, JsonSerializer.Deserialize(p.Value.GetRawText(), field.FieldType, JsonUtility.s_options));
            }
        }

        static Type componentType(string type_name)
        {
            if (s_types.TryGetValue(type_name, out var t)) return t;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, x => x != null); }
                foreach (Type candidate in types)
                {
                    if (candidate.Name == type_name && typeof(Component).IsAssignableFrom(candidate)) t = candidate;
                }
            }
            s_types[type_name] = t ?? throw new ArgumentException("unknown component " + type_name);
            return t;
        }
    }
}
