// Engine stand-in: input set by the host's typed commands, the application, navigation components
// and the inspector attributes. Written from the game's scripts as their callers.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// The tilt stays as the host last set it; a key press or a click lasts one frame.
    /// </summary>
    public static class Input
    {
        private static readonly HashSet<string> keys = new HashSet<string>();
        private static bool mouseDown;

        public static Vector3 acceleration { get; private set; }
        public static Vector3 mousePosition { get; private set; }

        public static void Tilt(float x)
        {
            acceleration = new Vector3(x, acceleration.y, acceleration.z);
        }

        public static void PressKey(string key)
        {
            keys.Add(key);
        }

        public static void Click(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0f);
            mouseDown = true;
        }

        public static bool GetKeyDown(string name)
        {
            return keys.Contains(name);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        internal static void EndFrame()
        {
            keys.Clear();
            mouseDown = false;
        }

        internal static void Clear()
        {
            EndFrame();
            acceleration = Vector3.zero;
            mousePosition = Vector3.zero;
        }
    }

    public enum ThreadPriority
    {
        Low,
        BelowNormal,
        Normal,
        High
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

        /// <summary>
        /// The data folder (setting GAME_DATA_DIR), with no separator at its end.
        /// </summary>
        public static string dataPath
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".horse-racing");
                return Path.TrimEndingDirectorySeparator(Path.GetFullPath(folder));
            }
        }

        /// <summary>
        /// No browser here: the address is written to the log.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public bool isStopped { get; private set; }

        public void Stop()
        {
            isStopped = true;
        }

        public void Resume()
        {
            isStopped = false;
        }
    }

    public class NavMeshObstacle : Behaviour
    {
    }

    public class PropertyAttribute : Attribute
    {
    }

    public class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class RangeAttribute : PropertyAttribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class ExecuteInEditMode : Attribute
    {
    }
}
