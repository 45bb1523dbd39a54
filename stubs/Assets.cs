// A stand-in for the Unity engine's components and assets, not the engine: art is read from the
// blank placeholders in Resources/, there is no audio device and nothing is drawn. See README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>The size comes from the PNG header, which is all a blank placeholder needs.</summary>
        internal static Texture2D FromPng(byte[] png, string name)
        {
            int Read(int at) => (png[at] << 24) | (png[at + 1] << 16) | (png[at + 2] << 8) | png[at + 3];
            return new Texture2D(Read(16), Read(20)) { name = name };
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class AudioClip : Object { }

    public class Collision { }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
        internal override void Copied(Dictionary<Object, Object> map) => material = new Material { mainTexture = material.mainTexture };
    }

    public class MeshRenderer : Renderer { }

    public class ParticleRenderer : Renderer { }

    public class Collider : Behaviour { }

    public class Canvas : Behaviour { }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>There is no audio device: it prints what would sound.</summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null)
                Debug.Log("(sound " + clip.name + " at " + volumeScale + ")");
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();

        /// <summary>Looks straight down: screen x and y are world x and z.</summary>
        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray { origin = new Vector3(position.x, 10, position.y), direction = new Vector3(0, -1, 0) };
    }

    public static class Resources
    {
        static Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static string root => Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>The same path gives the same object.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(root, path + ".png");
            if (!loaded.ContainsKey(path) && File.Exists(file))
                loaded[path] = Texture2D.FromPng(File.ReadAllBytes(file), Path.GetFileName(path));
            return loaded.GetValueOrDefault(path);
        }

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(Sprite))
                return Load(path) as T;
            string key = "Sprite:" + path;
            if (!loaded.ContainsKey(key) && Load(path) is Texture2D texture)
                loaded[key] = new Sprite { texture = texture, name = texture.name };
            return loaded.GetValueOrDefault(key) as T;
        }

        public static Object[] LoadAll(string path)
        {
            string folder = Path.Combine(root, path);
            if (!Directory.Exists(folder))
                return new Object[0];
            return Directory.GetFiles(folder, "*.png").OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Load(path + "/" + Path.GetFileNameWithoutExtension(f))).ToArray();
        }
    }

    /// <summary>Fetches a file path, file:// or http:// address for real, before its first yield.</summary>
    public class WWW : IDisposable
    {
        public Texture2D texture;

        /// <summary>The fetch holds nothing once its constructor is done, so there is nothing to free.</summary>
        public void Dispose() { }

        public WWW(string url)
        {
            try
            {
                byte[] data = url.StartsWith("http") ? new HttpClient().GetByteArrayAsync(url).Result
                    : File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
                texture = Texture2D.FromPng(data, Path.GetFileNameWithoutExtension(url));
            }
            catch (Exception e)
            {
                // As the engine does, a failed fetch still gives a small texture.
                Debug.Log("WWW error: " + e.Message);
                texture = new Texture2D(8, 8) { name = "error" };
            }
        }
    }

    /// <summary>
    /// Typed as the engine keeps them: a key holds one value, and a getter of another type gives
    /// the default. In memory unless UseFile names where Save writes them.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        static string file;

        public static int GetInt(string key, int defaultValue = 0) => prefs.GetValueOrDefault(key) is int v ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => prefs.GetValueOrDefault(key) is float v ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => prefs.GetValueOrDefault(key) is string v ? v : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();

        /// <summary>Reads the prefs saved there before, and saves there from now on.</summary>
        public static void UseFile(string path)
        {
            file = path;
            if (!File.Exists(path))
                return;
            foreach (string[] p in JsonSerializer.Deserialize<string[][]>(File.ReadAllText(path)))
                prefs[p[1]] = p[0] == "int" ? int.Parse(p[2]) : p[2];
        }

        public static void Save()
        {
            if (file != null)
                File.WriteAllText(file, JsonSerializer.Serialize(prefs.Select(p => new[] { p.Value is int ? "int" : "string", p.Key, p.Value.ToString() })));
        }
    }
}
