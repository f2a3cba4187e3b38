// Stand-in for the rest of the Unity engine that the scripts call: time, input, settings, assets,
// rendering components (which only keep their state) and WWW.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { M, Q, F12 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
    }

    public static class Application
    {
        private static string s_dataPath;

        /// <summary>The folder of the game's data; the program's own folder unless the host sets it.</summary>
        public static string dataPath
        {
            get { return s_dataPath ?? AppContext.BaseDirectory.TrimEnd('/', '\\'); }
            set { s_dataPath = value; }
        }

        /// <summary>
        /// Always false here, while Unity reports true when the game runs inside the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
    }

    /// <summary>Kept in PlayerPrefs.txt under Application.dataPath, one "key type value" line each.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();
        private static string s_loadedFrom;

        private static string FilePath { get { return Path.Combine(Application.dataPath, "PlayerPrefs.txt"); } }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (s_loadedFrom == FilePath) return s_values;
                s_loadedFrom = FilePath;
                s_values.Clear();
                if (File.Exists(FilePath))
                {
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] parts = line.Split('\t');
                        if (parts.Length != 3) continue;
                        s_values[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2], CultureInfo.InvariantCulture) : float.Parse(parts[2], CultureInfo.InvariantCulture);
                    }
                }
                return s_values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in Values)
                lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "float") + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            Directory.CreateDirectory(Application.dataPath);
            File.WriteAllLines(FilePath, lines);
        }
    }

    public static class Resources
    {
        /// <summary>An asset the host registered under that path, else a TextAsset from Resources/path.txt beside the program.</summary>
        public static Object Load(string path)
        {
            if (Host.assets.TryGetValue(path, out Object asset)) return asset;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            Object asset = Load(path);
            return asset as T ?? (asset as GameObject)?.GetComponent<T>();
        }
    }

    public struct Resolution
    {
        public int width, height;

        public override string ToString() { return width + " x " + height; }
    }

    public static class Screen
    {
        /// <summary>The display's modes; the host may set up another display.</summary>
        public static Resolution[] resolutions = { new Resolution { width = 1280, height = 720 }, new Resolution { width = 1920, height = 1080 } };
        public static bool fullScreen = true;

        /// <summary>There is no display to switch here; only the full-screen flag is kept.</summary>
        public static void SetResolution(int width, int height, bool full) { fullScreen = full; }
    }

    public static class QualitySettings
    {
        private static int s_level;

        public static float shadowDistance;
        public static int masterTextureLimit;

        public static int GetQualityLevel() { return s_level; }
        /// <summary>
        /// Only the index is kept and applyExpensiveChanges is ignored, so shadowDistance and
        /// masterTextureLimit keep whatever they held; Unity instead applies the chosen level's
        /// settings to them.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_level = index; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class RuntimeAnimatorController : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Material : Object
    {
        public Color color = Color.white;

        public Material(Material source)
        {
            // Only the name and color are copied, while Unity's copy constructor takes every
            // property of the source material.
            name = source.name;
            color = source.color;
        }

        public Material() { }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera in the scene.</summary>
        public static Camera main
        {
            // Tags are not looked at, so the first enabled camera found is returned; Unity returns
            // the first enabled camera tagged MainCamera.
            get
            {
                foreach (Camera camera in Object.FindObjectsOfType<Camera>())
                    if (camera.enabled) return camera;
                return null;
            }
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        /// <summary>The state last played.</summary>
        public string stateName;

        public void Play(string state, int layer = -1, float normalizedTime = 0f)
        {
            // Only the name is recorded: layer and normalizedTime are ignored and nothing
            // animates, while Unity starts that state at the given normalized time.
            stateName = state;
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>There is no sound device here: the clip is not heard.</summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    /// <summary>An HTTP GET started at once; the standard http_proxy setting applies.</summary>
    public class WWW
    {
        private static readonly HttpClient s_client = new HttpClient();
        private readonly Task m_request;

        public string error { get; private set; }
        public string text { get; private set; } = string.Empty;
        public bool isDone { get { return m_request.IsCompleted; } }

        public WWW(string url) { m_request = Fetch(url); }

        private async Task Fetch(string url)
        {
            try
            {
                using (HttpResponseMessage response = await s_client.GetAsync(url))
                {
                    text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
        }
    }
}
