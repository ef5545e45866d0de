// Stand-in for Unity's services (Time, Input, Screen, PlayerPrefs, Resources, WWW, Application, Debug): not the real engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The fixed length of one frame in seconds: time never follows the wall clock.</summary>
        public const float Step = 0.02f;
        public static float timeScale = 1f;
        static double clock;
        /// <summary>Game time, summed in double so that waits end on the same frame whatever the hour.</summary>
        public static float time { get { return (float)clock; } }
        public static float deltaTime { get { return Step * timeScale; } }
        public static float unscaledDeltaTime { get { return Step; } }
        public static int frameCount { get; private set; }
        internal static void Advance() { clock += deltaTime; frameCount++; Input.EndFrame(); PlayerPrefs.Flush(); }
        /// <summary>Whether a moment set as time + delay has come, allowing for float rounding.</summary>
        internal static bool Due(float at) { return time >= at - 0.001f; }
        internal static void Reset() { clock = 0; frameCount = 0; timeScale = 1f; }
    }

    public enum KeyCode { None, Backspace, Return, Escape, Space, Mouse0 }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; set; }
        /// <summary>The host presses a key (Mouse0 is the mouse button) for the next frame.</summary>
        public static void Press(KeyCode key) { down.Add(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }
        internal static void EndFrame() { down.Clear(); }
        internal static void Reset() { EndFrame(); mousePosition = Vector3.zero; }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return "device-" + Environment.MachineName.ToLowerInvariant(); } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>A real key-value store kept in a JSON file between runs.</summary>
    public static class PlayerPrefs
    {
        /// <summary>The file; a setting (PLAYERPREFS_PATH), by default in the working folder.</summary>
        public static string Path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.json";
        static Dictionary<string, JsonElement> values;
        static bool dirty;

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(Path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Path)) : new Dictionary<string, JsonElement>();
                return values;
            }
        }
        /// <summary>Forgets what was read, so the next call reads the file at Path again.</summary>
        public static void Reload() { values = null; dirty = false; }
        public static IEnumerable<KeyValuePair<string, string>> All { get { return Values.OrderBy(v => v.Key).Select(v => new KeyValuePair<string, string>(v.Key, v.Value.ToString())); } }

        static void Set(string key, object value) { Values[key] = JsonSerializer.SerializeToElement(value); dirty = true; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key, int def = 0)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int i) ? i : def;
        }
        public static float GetFloat(string key, float def = 0f)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : def;
        }
        public static string GetString(string key, string def = "")
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : def;
        }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { dirty |= Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); dirty = true; }
        public static void Save() { dirty = true; Flush(); }
        /// <summary>
        /// Time.Advance calls this each frame, so any change reaches the file by the end of the
        /// frame, whereas Unity writes its preferences on Save and when the application quits.
        /// </summary>
        internal static void Flush()
        {
            if (!dirty) return;
            dirty = false;
            File.WriteAllText(Path, JsonSerializer.Serialize(Values));
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
        public override string ToString() { return text; }
    }
    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Material : Object { public int renderQueue = 2000; }
    public class AudioClip : Object { }

    public static class Resources
    {
        /// <summary>The folder of the data files: src/Resources, copied beside the program.</summary>
        public static string Root = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) { return Load(path, typeof(TextAsset)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                string dir = System.IO.Path.GetDirectoryName(System.IO.Path.Combine(Root, path));
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f =>
                    System.IO.Path.GetFileNameWithoutExtension(f) == System.IO.Path.GetFileName(path)) : null;
                return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = path };
            }
            // For any type but TextAsset or Object, this stub returns a new empty object named
            // after the path whether or not a file exists, unlike Unity, which returns null for an
            // asset it cannot find.
            Object placeholder = (Object)Activator.CreateInstance(type, true);
            placeholder.name = path;
            return placeholder;
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string field, string value) { fields.Add(new KeyValuePair<string, string>(field, value)); }
        public void AddField(string field, int value) { AddField(field, value.ToString()); }
    }

    /// <summary>A real HTTP request, finished by the time the constructor returns.</summary>
    public class WWW : YieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            this.url = url.Contains("://") ? url : "http://" + url;
            try
            {
                HttpResponseMessage response = form == null ? client.GetAsync(this.url).Result
                    : client.PostAsync(this.url, new FormUrlEncodedContent(form.fields)).Result;
                bytes = response.Content.ReadAsByteArrayAsync().Result;
                text = System.Text.Encoding.UTF8.GetString(bytes);
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e) { error = (e.InnerException ?? e).Message; text = ""; bytes = new byte[0]; }
        }
        public string url { get; private set; }
        public string text { get; private set; }
        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return true; } }
        public void Dispose() { }
    }

    public enum RuntimePlatform { LinuxPlayer, OSXPlayer, IPhonePlayer, Android, WindowsPlayer }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        /// <summary>
        /// This stub gives the same fixed value whatever the host, unlike Unity, which reports the
        /// platform the player runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static void LoadLevel(string name) { Engine.RequestScene(name); }
        public static void Quit() { Engine.QuitRequested = true; }
        /// <summary>
        /// This stub only logs the address, unlike Unity, which opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1f;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name { get; internal set; } }

    public static class SceneManager
    {
        public static void LoadScene(string name) { Application.LoadLevel(name); }
        public static Scene GetActiveScene() { return new Scene { name = Application.loadedLevelName }; }
    }
}
