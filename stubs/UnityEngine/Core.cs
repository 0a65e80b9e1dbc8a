// Stand-in for the Unity engine (not Unity's code): values, assets, audio, random numbers,
// logging, resources, attributes and the scene manager, with only the members the game calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color clear => new Color(0, 0, 0, 0);
    }

    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
        public static int Max(int a, int b) => Math.Max(a, b);
    }

    public static class Time
    {
        /// <summary>A fixed frame time of 1/60 s.</summary>
        public static float deltaTime => 1f / 60;
    }

    public static class Shader
    {
        /// <summary>
        /// The id comes from the string's hash code, so two names can share an id and a name's id
        /// can change between runs, unlike Unity, which gives each property name its own id for the
        /// session.
        /// </summary>
        public static int PropertyToID(string name) => name.GetHashCode();
    }

    public class Material
    {
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        public void SetFloat(int nameID, float value) => floats[nameID] = value;
    }

    /// <summary>A blank placeholder with a name.</summary>
    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>The names of the clips played, oldest first, for the host to show.</summary>
        public static readonly List<string> Played = new List<string>();
        public AudioClip clip;
        /// <summary>
        /// Playing only records the clip's name in Played; no sound is made, unlike Unity.
        /// </summary>
        public void Play() => Played.Add(clip ? clip.name : "(none)");
    }

    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        /// <summary>The maximum is exclusive, as the engine's int Range; an empty range gives min.</summary>
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Debug
    {
        /// <summary>Errors and exceptions logged, oldest first, for the host to show.</summary>
        public static readonly List<string> Errors = new List<string>();
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message)
        {
            Console.WriteLine(message);
            Errors.Add(message.ToString());
        }
        public static void LogException(Exception exception) => LogError(exception.ToString());
    }

    /// <summary>
    /// Files under the Resources folder beside the build: JSON files become the ScriptableObject
    /// type named after their folder, .csv and .txt files TextAssets; prefabs are registered by
    /// the host. Loading the same path gives the same object.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static void Register(string path, GameObject prefab) => loaded[path] = Engine.Prefab(prefab);

        public static T Load<T>(string path) where T : Object => Load(path) as T;

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset)) return asset;
            string file = Path.Combine(Root, path);
            if (File.Exists(file + ".json"))
            {
                string folder = Path.GetFileName(Path.GetDirectoryName(file));
                Type type = FindType(folder);
                asset = (Object)JsonSerializer.Deserialize(File.ReadAllText(file + ".json"), type, new JsonSerializerOptions { IncludeFields = true });
            }
            else if (File.Exists(file + ".csv")) asset = new TextAsset(File.ReadAllText(file + ".csv"));
            else if (File.Exists(file + ".txt")) asset = new TextAsset(File.ReadAllText(file + ".txt"));
            else return null;
            asset.name = Path.GetFileName(path);
            return loaded[path] = asset;
        }

        public static Object[] LoadAll(string path)
        {
            string folder = Path.Combine(Root, path);
            if (!Directory.Exists(folder)) return new Object[0];
            var assets = new List<Object>();
            foreach (var file in Directory.GetFiles(folder))
                assets.Add(Load(path + "/" + Path.GetFileNameWithoutExtension(file)));
            return assets.ToArray();
        }

        static Type FindType(string name)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var type in assembly.GetExportedTypes())
                    if (type.Name == name && typeof(ScriptableObject).IsAssignableFrom(type)) return type;
            throw new InvalidOperationException("No ScriptableObject type named " + name);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeReference : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped, unlike Unity, which keeps it in the attribute's header
        /// field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        /// <summary>
        /// The name is always "Game", whatever scene was loaded, unlike Unity, which gives the
        /// scene's own name.
        /// </summary>
        public string name => "Game";
    }

    /// <summary>One scene, index 0; a load happens after the current frame.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene();
        /// <summary>
        /// Both overloads ignore their argument and only ask Engine to rebuild the one scene,
        /// unlike Unity, which loads the scene named by the index or name.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad();
        public static void LoadScene(string sceneName) => Engine.RequestLoad();
    }
}

namespace UnityEngine.Rendering
{
    /// <summary>CheckSlot names this namespace; nothing in it is called.</summary>
    public enum ShadowCastingMode { Off, On }
}
