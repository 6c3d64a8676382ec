// Stand-in for the Unity engine: PlayerPrefs, JsonUtility, Resources and the assets they hand out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public sealed class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static Store store;
        static readonly string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.json";

        static Store Data
        {
            get
            {
                if (store == null)
                {
                    store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path), JsonUtility.options) : new Store();
                }
                return store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Data.floats.TryGetValue(key, out float v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.strings.TryGetValue(key, out string v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            DeleteKey(key);
            Data.ints[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            DeleteKey(key);
            Data.floats[key] = value;
        }

        public static void SetString(string key, string value)
        {
            DeleteKey(key);
            Data.strings[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Data.ints.Remove(key);
            Data.floats.Remove(key);
            Data.strings.Remove(key);
        }

        public static void DeleteAll()
        {
            store = new Store();
        }

        public static void Save()
        {
            File.WriteAllText(path, JsonSerializer.Serialize(Data, JsonUtility.options));
        }
    }

    public static class JsonUtility
    {
        internal static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            // System.Text.Json here also writes public properties, which Unity's JsonUtility
            // leaves out because it serializes only fields.
            return JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions(options) { WriteIndented = prettyPrint });
        }

        /// <summary>
        /// This stub can read a top-level JSON array, which Unity's JsonUtility.FromJson cannot.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        static Object Load(string path)
        {
            if (!loaded.TryGetValue(path, out Object asset))
            {
                string file = Path.Combine(root, path);
                if (File.Exists(file + ".png"))
                {
                    asset = new Sprite();
                }
                else if (File.Exists(file + ".asset"))
                {
                    string[] lines = File.ReadAllLines(file + ".asset");
                    Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(lines[0].Trim())).First(t => t != null);
                    asset = (Object)JsonSerializer.Deserialize(string.Join("\n", lines.Skip(1)), type, JsonUtility.options);
                }
                else
                {
                    return null;
                }
                asset.name = Path.GetFileName(path);
                loaded[path] = asset;
            }
            return asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Directory.GetFiles(Path.Combine(root, path)).Select(Path.GetFileNameWithoutExtension).Distinct().OrderBy(n => n, StringComparer.Ordinal)
                .Select(n => Load(path + "/" + n)).OfType<T>().ToArray();
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class RenderTexture : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class Shader : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        /// <summary>
        /// The shader argument is ignored in this stub, while in Unity the material is built on
        /// that shader.
        /// </summary>
        public Material(Shader shader)
        {
        }

        /// <summary>
        /// SetTexture stores nothing in this stub, unlike Unity, where the material keeps the
        /// texture under that name.
        /// </summary>
        public void SetTexture(string name, Texture value)
        {
        }

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }
}
