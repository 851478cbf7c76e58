// Stand-in for the Unity engine, the host, which is not rebuilt here: only the members that the
// menu scene's scripts call, spelled as they call them. Math is handed on to System.Numerics.
global using Matrix4x4 = System.Numerics.Matrix4x4;
global using Quaternion = System.Numerics.Quaternion;
global using Vector3 = System.Numerics.Vector3;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Only a null reference converts to false; Unity also gives false for a destroyed object.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new();
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }
    public class Rigidbody : Component { public bool freezeRotation; }
    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class GUIStyle { }
    public struct Vector2 { }
    public struct Rect { public Rect(float x, float y, float width, float height) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public static class Screen { public static int width, height; }

    public class AudioSource : Component
    {
        public readonly List<AudioClip> played = new();
        /// <summary>
        /// Records the clip and ignores the volume instead of playing sound as Unity does.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Identity;
        public Vector3 eulerAngles
        {
            get
            {
                Matrix4x4 m = Matrix4x4.CreateFromQuaternion(rotation);
                return new Vector3(Degrees(MathF.Asin(-m.M32)), Degrees(MathF.Atan2(m.M31, m.M33)), Degrees(MathF.Atan2(m.M21, m.M22)));
            }
        }
        static float Degrees(float radians) => (radians * 180 / MathF.PI % 360 + 360) % 360;
    }

    public static class NumericsExtensions
    {
        extension(Vector3 vector)
        {
            public float x => vector.X;
            public float y => vector.Y;
            public static Vector3 zero => Vector3.Zero;
        }

        extension(Quaternion)
        {
            // Roll about z, then pitch about x, then yaw about y, in degrees.
            public static Quaternion Euler(float x, float y, float z) => Quaternion.CreateFromYawPitchRoll(Radians(y), Radians(x), Radians(z));
            public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.Transform(point, rotation);
            public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection) =>
                Quaternion.Normalize(new Quaternion(Vector3.Cross(fromDirection, toDirection), fromDirection.Length() * toDirection.Length() + Vector3.Dot(fromDirection, toDirection)));
        }

        extension(Matrix4x4 matrix)
        {
            public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) =>
                Matrix4x4.CreateScale(scale) * Matrix4x4.CreateFromQuaternion(rotation) * Matrix4x4.CreateTranslation(position);
            public Matrix4x4 inverse => Matrix4x4.Invert(matrix, out Matrix4x4 result) ? result : default;
            public Vector3 MultiplyVector(Vector3 vector) => Vector3.TransformNormal(vector, matrix);
        }

        static float Radians(float degrees) => degrees * MathF.PI / 180;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public enum KeyCode { Escape = 27 }

    // The host sets one frame's input and clears it after the frame.
    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new();
        public static readonly Dictionary<string, float> axes = new();
        /// <summary>
        /// A fixed reading straight down -z unless the host sets it, where Unity reports the device
        /// sensor.
        /// </summary>
        public static Vector3 acceleration = new(0, 0, -1);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        /// <summary>
        /// An unset axis gives 0 here; Unity throws for an axis name it has not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    // Saved to a file in the working folder, so that a setting lasts to the next start.
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, string> values;
        static Dictionary<string, string> all => values ??= File.Exists(path) ? File.ReadLines(path).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1]) : new();
        public static string GetString(string key) => all.GetValueOrDefault(key, "");
        /// <summary>
        /// Each call rewrites the whole file, where Unity writes to disk on quit or on
        /// PlayerPrefs.Save.
        /// </summary>
        public static void SetString(string key, string value)
        {
            all[key] = value;
            File.WriteAllLines(path, all.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    /// <summary>
    /// These only record the call; Unity loads the level, opens the URL or exits.
    /// </summary>
    public static class Application
    {
        public static int loadedLevel;
        public static string openedURL;
        public static bool quitCalled;
        public static void LoadLevel(int index) => loadedLevel = index;
        public static void OpenURL(string url) => openedURL = url;
        public static void Quit() => quitCalled = true;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component { public Sprite sprite; }
}
