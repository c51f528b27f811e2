// Stand-in for UnityEngine's assets: Resources.Load from the Resources folder (views, text, data), and blank placeholders for missing art.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Loads from the folder <see cref="Root"/> (the game's Resources folder, copied beside the game).
    /// A GameObject loads from a view, "path.view": one line per named object, "Name : Type, Type", nested by two
    /// spaces of indent; a name written "!Name" starts inactive, one in double quotes keeps its spaces; "Type{member=value; …}" sets a component's members; "GameObject" listed first makes it found as its GameObject. A TextAsset loads a file "path.*" as text and bytes.
    /// Art that has no file (a prefab with no view, a texture, sprite, material, sound or font) loads as a blank placeholder.
    /// </summary>
    public static class Resources
    {
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            if (string.IsNullOrEmpty(path)) return null;
            path = path.Replace('\\', '/');
            if (cache.TryGetValue((path, type), out var hit) && hit) return hit;
            var o = LoadNew(path, type);
            if (o != null) cache[(path, type)] = o;
            return o;
        }
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).Select(f => Load<T>(Path.Combine(path, Path.GetFileNameWithoutExtension(f)))).Where(o => o != null).ToArray();
        }
        public static void UnloadAsset(Object o) { }
        /// <summary>Drops the loaded assets; the next Load reads the files again.</summary>
        public static void UnloadUnusedAssets() => cache.Clear();

        static Object LoadNew(string path, Type type)
        {
            string view = Path.Combine(Root, path + ".view");
            if ((type == typeof(Object) || type == typeof(GameObject)) && File.Exists(view))
                return ViewBuilder.Build(Path.GetFileName(path), File.ReadAllLines(view));
            string file = FindFile(path);
            if (file != null && (type == typeof(Object) || type == typeof(TextAsset)))
                return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            if (file != null || type == typeof(TextAsset) || !typeof(Object).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type))
                return null;
            // missing art: a blank placeholder (a prefab with no view is an empty object)
            Debug.LogWarning("no resource " + path + ": blank placeholder");
            if (type == typeof(Object) || type == typeof(GameObject)) return GameObject.CreateAsset(Path.GetFileName(path));
            var art = (Object)Activator.CreateInstance(type);
            art.name = Path.GetFileName(path);
            return art;
        }

        static string FindFile(string path)
        {
            string dir = Path.GetDirectoryName(Path.Combine(Root, path));
            if (!Directory.Exists(dir)) return null;
            string stem = Path.GetFileName(path);
            return Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == stem && !f.EndsWith(".view"));
        }
    }

    /// <summary>Builds a GameObject tree, kept out of the scene as an asset, from the lines of a view.</summary>
    public static class ViewBuilder
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        public static GameObject Build(string rootName, IEnumerable<string> lines)
        {
            var root = GameObject.CreateAsset(rootName);
            var stack = new List<(int indent, GameObject go)> { (-1, root) };
            foreach (var raw in lines)
            {
                if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
                int indent = raw.Length - raw.TrimStart().Length;
                var parts = raw.Trim().Split(new[] { ':' }, 2);
                string name = parts[0].Trim();
                bool inactive = name.StartsWith("!");
                if (inactive) name = name.Substring(1);
                if (name.Length > 1 && name[0] == '"' && name[name.Length - 1] == '"') name = name.Substring(1, name.Length - 2); // "Name " keeps its spaces
                while (stack.Count > 1 && stack[stack.Count - 1].indent >= indent) stack.RemoveAt(stack.Count - 1);
                GameObject go;
                if (stack.Count == 1 && indent == 0 && root.transform.childCount == 0 && name == rootName && root.components.Count == 1)
                    go = root; // the first line may name the root itself
                else
                {
                    go = new GameObject(name);
                    go.transform.SetParent(stack[stack.Count - 1].go.transform, false);
                }
                if (inactive) go.SetActive(false);
                if (parts.Length > 1)
                    foreach (var tn in parts[1].Split(',').Select(x => x.Trim()).Where(x => x.Length > 0))
                    {
                        // "Type{member=value; …}" sets serialized members, as a prefab holds them
                        int brace = tn.IndexOf('{');
                        string typeName = brace < 0 ? tn : tn.Substring(0, brace).Trim();
                        var c = go.AddComponent(typeName == "GameObject" ? typeof(ViewObject) : ResolveType(typeName));
                        if (brace >= 0)
                            foreach (var kv in tn.Substring(brace + 1).TrimEnd('}').Split(';').Select(x => x.Split('=')).Where(x => x.Length == 2))
                                SetMember(c, kv[0].Trim(), kv[1].Trim());
                    }
                // a widget's box collider is the widget's size, as the editor's auto-adjust makes it
                foreach (var c in go.components.ToArray()) c.GetType().GetMethod("ResizeCollider", Type.EmptyTypes)?.Invoke(c, null);
                stack.Add((indent, go));
            }
            return root;
        }

        static void SetMember(object target, string name, string text)
        {
            var t = target.GetType();
            var p = t.GetProperty(name);
            Type type = p != null ? p.PropertyType : t.GetField(name).FieldType;
            object value = type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
            if (p != null) p.SetValue(target, value); else t.GetField(name).SetValue(target, value);
        }

        public static Type ResolveType(string name)
        {
            if (types.TryGetValue(name, out var t)) return t;
            t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
                .FirstOrDefault(x => (x.FullName == name || x.Name == name) && typeof(Component).IsAssignableFrom(x));
            if (t == null) throw new ArgumentException("view names an unknown component type: " + name);
            return types[name] = t;
        }
    }

    /// <summary>Marks a view line that lists "GameObject" first: a script finds that object as its GameObject, not as its first component.</summary>
    public sealed class ViewObject : Component
    {
    }

    public class TextAsset : Object
    {
        public TextAsset() : this(new byte[0]) { }
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text)) { }
        internal TextAsset(byte[] data) { bytes = data; }
        public byte[] bytes { get; }
        public string text => Encoding.UTF8.GetString(bytes);
        public override string ToString() => text;
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 1;
        public virtual int height { get; set; } = 1;
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
    }

    /// <summary>Pixels kept in memory; nothing is drawn.</summary>
    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D() : this(1, 1) { }
        public Texture2D(int width, int height) { Resize(width, height); }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
        public TextureFormat format { get; } = TextureFormat.RGBA32;
        public bool Resize(int w, int h) { width = w; height = h; pixels = new Color[w * h]; return true; }
        public void SetPixel(int x, int y, Color c) => pixels[y * width + x] = c;
        public Color GetPixel(int x, int y) => pixels[y * width + x];
        public void SetPixels(Color[] colors) => Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length));
        public void SetPixels(int x, int y, int w, int h, Color[] colors)
        {
            for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) pixels[(y + j) * width + x + i] = colors[j * w + i];
        }
        public Color[] GetPixels() => (Color[])pixels.Clone();
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public bool LoadImage(byte[] data) => data != null && data.Length > 0;
    }

    public class Sprite : Object { public Texture2D texture { get; set; } public Rect rect { get; set; } }
    public class Font : Object { public Material material { get; set; } }
    public class Mesh : Object { }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public int renderQueue { get; set; } = 3000;
        public void SetTextureOffset(string prop, Vector2 v) => offsets[prop] = v;
        public Vector2 GetTextureOffset(string prop) => offsets.TryGetValue(prop, out var v) ? v : Vector2.zero;
        public void SetTextureScale(string prop, Vector2 v) => scales[prop] = v;
        public Vector2 GetTextureScale(string prop) => scales.TryGetValue(prop, out var v) ? v : Vector2.one;
        public void SetColor(string prop, Color c) { if (prop == "_Color") color = c; }
        public void SetFloat(string prop, float v) { }
        public void SetTexture(string prop, Texture t) { if (prop == "_MainTex") mainTexture = t; }
    }

    /// <summary>Sound is a device: clips are placeholders and playing one only records it.</summary>
    public class AudioClip : Object { public float length { get; set; } }
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float pitch { get; set; } = 1;
        public bool playOnAwake { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }
    public class AudioListener : Behaviour { public static float volume { get; set; } = 1; }

    /// <summary>Web requests: no outside network here, so a request finishes at once with an error; file:// URLs are read.</summary>
    public class WWW : IDisposable
    {
        public WWW(string url) { this.url = url; Fetch(); }
        public WWW(string url, WWWForm form) : this(url) { }
        public string url { get; }
        public bool isDone => true;
        public float progress => 1;
        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        void Fetch()
        {
            if (url != null && url.StartsWith("file://") && File.Exists(url.Substring(7))) bytes = File.ReadAllBytes(url.Substring(7));
            else error = "Cannot connect to destination host";
        }
        public void Dispose() { }
    }
    public class WWWForm
    {
        public Dictionary<string, string> Fields { get; } = new Dictionary<string, string>();
        public void AddField(string name, string value) => Fields[name] = value;
        public void AddField(string name, int value) => Fields[name] = value.ToString();
    }
}
