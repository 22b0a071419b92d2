// Plain stand-in for part of Unity's engine: time, input, logging, renderers and animators with no
// screen, the display and quality settings that a host describes, files and JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => 0.02f * timeScale;
        public static int frameCount => Host.frameCount;
    }

    public enum KeyCode
    {
        Escape = 27,
        Space = 32,
        C = 99,
        E = 101,
        F = 102,
        I = 105,
        Z = 122
    }

    /// <summary>
    /// The host sets axes and presses keys; a key is down for the next frame only.
    /// </summary>
    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void Press(KeyCode key) => pressed.Add(key);
        internal static void Release() => pressed.Clear();

        internal static void Clear()
        {
            axes.Clear();
            pressed.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);

        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0)
        {
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    /// <summary>
    /// A display that the host describes.
    /// </summary>
    public static class Screen
    {
        public static Resolution[] resolutions = new Resolution[0];
        public static Resolution currentResolution;
        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution { width = width, height = height };
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        private static int level;

        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class Application
    {
        private static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Assembly-CSharp");

        /// <summary>
        /// A folder of this machine, created when missing; the host may point it elsewhere.
        /// </summary>
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }
    }

    /// <summary>
    /// Public fields only, as Unity serializes them.
    /// </summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(Fields(obj.GetType()).ToDictionary(f => f.Name, f => f.GetValue(obj)));
        }

        /// <summary>
        /// The object is made without a constructor; malformed text throws.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            T obj = (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
            using JsonDocument doc = JsonDocument.Parse(json);
            foreach (FieldInfo f in Fields(typeof(T)))
            {
                if (doc.RootElement.TryGetProperty(f.Name, out JsonElement value)) f.SetValue(obj, value.Deserialize(f.FieldType));
            }
            return obj;
        }

        private static FieldInfo[] Fields(Type type) => type.GetFields(BindingFlags.Public | BindingFlags.Instance);
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }
}
