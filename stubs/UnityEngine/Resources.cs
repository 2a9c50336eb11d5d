// Stand-in for Unity's Resources: a prefab is a JSON file Resources/<path>.json beside the binaries,
// {"name": ..., "components": {"Type": {"Field": value}}}; any other path is missing art and
// answers a blank placeholder named after its path (a Sprite, which here is also a Texture).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out var o)) return o;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            o = File.Exists(file) ? Prefab(path, file) : new Sprite { name = path };
            return loaded[path] = o;
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            var o = Load(path);
            if (type.IsInstanceOfType(o)) return o;
            // A cached object of another type gives a new instance of the asked type, named after
            // the path and made again on each call without being cached, whereas Unity returns
            // null.
            var placeholder = (Object)Activator.CreateInstance(type);
            placeholder.name = path;
            return placeholder;
        }

        internal static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
        }

        static GameObject Prefab(string path, string file)
        {
            using var doc = JsonDocument.Parse(File.ReadAllText(file));
            var root = doc.RootElement;
            var go = new GameObject(root.TryGetProperty("name", out var n) ? n.GetString() : Path.GetFileName(path));
            Engine.Objects.Remove(go); // an asset, not a scene object
            foreach (var c in root.GetProperty("components").EnumerateObject())
            {
                var type = FindType(c.Name) ?? throw new InvalidOperationException("no component type " + c.Name);
                var comp = (Component)Activator.CreateInstance(type);
                GameObject.Serialized(comp);
                comp.gameObject = go;
                go.components.Add(comp);
                foreach (var f in c.Value.EnumerateObject())
                {
                    var field = type.GetField(f.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        ?? throw new InvalidOperationException("no field " + type.Name + "." + f.Name);
                    field.SetValue(comp, JsonSerializer.Deserialize(f.Value.GetRawText(), field.FieldType));
                }
            }
            return go;
        }
    }
}
