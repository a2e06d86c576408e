/*
 * Stand-in for the Unity engine's static services: the app, the log, time and input. The host sets
 * the input and the bundle identifier.
 */
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string bundleIdentifier = "";
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "persistentData");

        /// <summary>
        /// There is no renderer: writes a blank PNG of the screen's size, as Unity does once the
        /// frame has ended.
        /// </summary>
        public static void CaptureScreenshot(string filename)
        {
            Host.Later(() =>
            {
                Directory.CreateDirectory(persistentDataPath);
                File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new Texture2D(Screen.width, Screen.height).EncodeToPNG());
                Host.Print("Screenshot: " + filename);
            });
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Print("Log: " + message);
        }

        public static void LogWarning(object message)
        {
            Host.Print("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Host.Print("Error: " + message);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Frames have a fixed length of game time, so runs repeat exactly.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
    }

    public static class Input
    {
        /// <summary>
        /// Set by the host: the finger's screen pixel and whether it is down.
        /// </summary>
        public static Vector3 mousePosition;
        public static bool fingerDown;

        public static bool GetMouseButton(int button)
        {
            return button == 0 && fingerDown;
        }
    }
}
