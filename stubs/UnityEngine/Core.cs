// A stand-in for the parts of the Unity engine that the game's scripts call; it is not Unity.
// Values, input, time, saved preferences and the plain components, holding the state that the
// scripts set so that the start can show it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward
        {
            get { return new Vector3(0, 0, 1); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")";
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0, 0, 0, 1); }
        }

        /// <summary>Degrees about z, then x, then y, as Unity turns them.</summary>
        public static Quaternion Euler(Vector3 euler)
        {
            return Turn(euler.y, new Vector3(0, 1, 0)) * Turn(euler.x, new Vector3(1, 0, 0)) * Turn(euler.z, new Vector3(0, 0, 1));
        }

        static Quaternion Turn(float degrees, Vector3 axis)
        {
            float half = degrees * MathF.PI / 360f, sin = MathF.Sin(half);
            return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, MathF.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(turned.x, turned.y, turned.z);
        }
    }

    public enum KeyCode
    {
        LeftArrow,
        RightArrow,
        Escape
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>The keys and touches of this frame, set by the start.</summary>
    public static class Input
    {
        public static readonly List<KeyCode> keys = new List<KeyCode>();
        public static readonly List<Touch> touches = new List<Touch>();

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        /// <summary>A key is pressed for one frame, so it is down in the frame that holds it.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static int touchCount
        {
            get { return touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public static class Screen
    {
        public static int width, height;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>The frame time, set by the start.</summary>
        public static float unscaledDeltaTime;
        /// <summary>Game time at this frame, on the scaled clock.</summary>
        public static float time;

        public static float deltaTime
        {
            get { return unscaledDeltaTime * timeScale; }
        }
    }

    /// <summary>Kept in a file, so that they last from one run of the game to the next.</summary>
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";
        static Dictionary<string, int> saved;

        static Dictionary<string, int> Saved
        {
            get
            {
                return saved ??= File.Exists(path)
                    ? File.ReadAllLines(path).Select(line => line.Split('=')).Where(pair => pair.Length == 2).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
                    : new Dictionary<string, int>();
            }
        }

        public static int GetInt(string key)
        {
            return Saved.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Saved[key] = value;
            File.WriteAllLines(path, saved.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Application
    {
        public static int loadedLevel;
        /// <summary>Set by Quit; the start stops on it.</summary>
        public static bool hasQuit;
        internal static int levelToLoad = -1;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            levelToLoad = index;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("opens " + url);
        }

        public static void Quit()
        {
            hasQuit = true;
            Console.WriteLine("quits");
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>From min up to but not including max.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Animation : Component
    {
        /// <summary>The clip last played.</summary>
        public string played;

        public void Play(string animation)
        {
            played = animation;
        }
    }

    public class Animator : Behaviour
    {
    }

    public class Camera : Behaviour
    {
    }

    public class MeshRenderer : Behaviour
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }
}

// The scripts import these two namespaces and use nothing from them.
namespace UnityEngine.SocialPlatforms
{
}

namespace UnityEngine.Advertisements
{
}
