// Stand-in for the Unity engine's components and services (UnityEngine) that the scripts call. The
// components hold what the scripts set; GUI draws nothing, as there is no renderer; Debug writes the
// player log; PlayerPrefs keeps its ints for the run.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>
        /// Turns the object by Euler angles about its own axes.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        /// <summary>
        /// Turns the forward axis toward the target, keeping the world's up.
        /// </summary>
        public void LookAt(Transform target)
        {
            var toTarget = target.position - position;
            var yaw = Math.Atan2(toTarget.x, toTarget.z);
            var pitch = -Math.Atan2(toTarget.y, Math.Sqrt(toTarget.x * toTarget.x + toTarget.z * toTarget.z));
            rotation = Quaternion.Euler((float)(pitch * 180.0 / Math.PI), (float)(yaw * 180.0 / Math.PI), 0f);
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Camera : Behaviour
    {
    }

    public class Texture : Object
    {
    }

    public class Animation : Behaviour
    {
        string playing;

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name)
        {
            return playing == name;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public static class GUI
    {
        public static Color color;
        public static int depth;

        public static void DrawTexture(Rect position, Texture image)
        {
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    /// <summary>
    /// Writes the player log, Player.log in the temporary folder, afresh for each run.
    /// </summary>
    public static class Debug
    {
        public static readonly string logPath = Path.Combine(Path.GetTempPath(), "Player.log");
        static StreamWriter log;

        public static void Log(object message)
        {
            Write(message);
        }

        public static void LogWarning(object message)
        {
            Write(message);
        }

        public static void LogError(object message)
        {
            Write(message);
        }

        static void Write(object message)
        {
            if (log == null)
            {
                log = new StreamWriter(logPath) { AutoFlush = true };
            }
            log.WriteLine(message);
        }
    }
}
