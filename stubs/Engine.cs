// Stand-in for the Unity engine's values and services: vectors, colours, assets (blank named
// placeholders), time, input, preferences kept in a file, logging, audio that prints what it plays,
// animators, particles and 2D trigger colliders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public float w;
        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    /// <summary>A blank placeholder: no art is shipped, only the name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>A blank placeholder: no sound is shipped, only the name.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored: Unity adds the required component whenever the component is added,
        /// but this stub does nothing.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public static class Time
    {
        /// <summary>
        /// Unity's deltaTime is the measured time of the last frame; in this stub every frame lasts
        /// the fixed EngineLoop.step.
        /// </summary>
        public static float deltaTime => EngineLoop.step;
        public static int frameCount => (int)EngineLoop.frameCount;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => EngineLoop.keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MakeoverGame");

        /// <summary>A folder that exists, as on a phone.</summary>
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }

        /// <summary>Set once Quit is called; the start then ends the program.</summary>
        public static bool quitting { get; internal set; }

        /// <summary>
        /// Unity closes the player; this stub only logs and sets quitting, which the input loop
        /// checks.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitting = true;
        }
    }

    /// <summary>Integers kept in a file under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, int> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, int>();
            if (File.Exists(file))
                foreach (string[] kv in File.ReadAllLines(file).Select(l => l.Split('=')).Where(kv => kv.Length == 2))
                    values[kv[0]] = int.Parse(kv[1], CultureInfo.InvariantCulture);
            return values;
        }

        internal static void Unload() => values = null;
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values().TryGetValue(key, out int v) ? v : defaultValue;

        /// <summary>
        /// Unlike Unity, which writes to its own platform store on Save or on quit, each SetInt
        /// here rewrites the file immediately.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }

    /// <summary>Prints what it plays and at what volume.</summary>
    public class AudioSource : Behaviour
    {
        float _volume = 1;
        public AudioClip clip;
        public bool loop;

        public float volume
        {
            get => _volume;
            set
            {
                if (_volume != value) Debug.Log(name + " volume " + value.ToString(CultureInfo.InvariantCulture));
                _volume = value;
            }
        }

        public void Play() => Debug.Log(name + " plays " + clip + (loop ? " looping" : "") + " at volume " + volume.ToString(CultureInfo.InvariantCulture));
        public void Stop() => Debug.Log(name + " stops " + clip);
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName) => Debug.Log(name + " animator plays " + stateName);
    }

    public class ParticleSystem : Component
    {
        public void Play() => Debug.Log(name + " particles play");
        public void Pause() => Debug.Log(name + " particles pause");
    }

    /// <summary>A trigger over its object's rect; EngineLoop sends OnTriggerEnter2D.</summary>
    public class Collider2D : Behaviour { }

    public class Camera : Behaviour { }

    public static class RectTransformUtility
    {
        /// <summary>Screen and world share one plane here: the point at the rect's depth.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            // Unity ignores cam only for overlay canvases and can return false; this stub always
            // returns true with the point unchanged.
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            return true;
        }
    }
}
