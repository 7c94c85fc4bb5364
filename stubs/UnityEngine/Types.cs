// Stand-in for Unity's engine (UnityEngine): values, settings, input and the physics, sound and
// animation components the scripts touch. There is no physics, sound or rendering here: the
// components keep the values the scripts set, and EngineHost stands in for the player.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
    }

    // Holds the Euler angles it stands for; nothing here composes rotations.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        internal static float time;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        public static void LoadLevel(string name) => EngineHost.RequestLoad(EngineHost.SceneIndex(name), name);
        public static void LoadLevel(int index) => EngineHost.RequestLoad(index, index);
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
        public static void CaptureScreenshot(string filename, int superSize) => Debug.Log("CaptureScreenshot: " + filename + " at " + superSize + "x");

        public static void Quit()
        {
            Debug.Log("Quit");
            EngineHost.HasQuit = true;
        }
    }

    public enum KeyCode { Escape, F }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => EngineHost.keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // The art is not in the repository: every load gives a blank placeholder outside the scene.
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance) => new GameObject(path, false);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class Collider : Component { }

    public enum RigidbodyConstraints { None }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public RigidbodyConstraints constraints;
    }

    public struct JointSpring
    {
        public float spring, damper, targetPosition;
    }

    public class WheelCollider : Collider
    {
        // Set by the physics in Unity; here by whoever builds the scene.
        public float rpm;
        public JointSpring suspensionSpring;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Sprite : Object { }
}
