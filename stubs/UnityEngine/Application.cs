// Part of the stand-in for the Unity engine: Application, Screen, Input and their enums.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null) handler(condition, stackTrace, type);
        }

        // UNITY_PERSISTENT_DATA_PATH, else a folder under the user's local application data.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity-stand-in", "persistent");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // UNITY_STREAMING_ASSETS_PATH, else StreamingAssets beside the program.
        public static string streamingAssetsPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
                return path;
            }
        }

        public static string dataPath
        {
            get { return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar); }
        }

        /// <summary>
        /// Always LinuxPlayer in this stub, whatever the host, unlike Unity, which reports the
        /// platform the player actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>
        /// Always "1.0" in this stub, whereas Unity returns the version set in the player settings.
        /// </summary>
        public static string version { get { return "1.0"; } }

        // UNITY_SYSTEM_LANGUAGE may name another SystemLanguage member.
        public static SystemLanguage systemLanguage
        {
            get
            {
                string name = Environment.GetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE");
                SystemLanguage language;
                if (!string.IsNullOrEmpty(name) && Enum.TryParse(name, true, out language)) return language;
                // An unset or unrecognised UNITY_SYSTEM_LANGUAGE gives English here, whereas Unity
                // reports the operating system's language.
                return SystemLanguage.English;
            }
        }

        public static int targetFrameRate { get; set; } = -1;

        // Does nothing here: the program that drives the frame loop decides when the run ends.
        public static void Quit() { }

        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(int index)
        {
            SceneManagement.SceneManager.LoadScene(index);
        }

        [Obsolete("Use SceneManager.GetActiveScene().name")]
        public static string loadedLevelName
        {
            get { return SceneManagement.SceneManager.GetActiveScene().name; }
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public enum SystemLanguage
    {
        Afrikaans = 0,
        Arabic = 1,
        Basque = 2,
        Belarusian = 3,
        Bulgarian = 4,
        Catalan = 5,
        Chinese = 6,
        Czech = 7,
        Danish = 8,
        Dutch = 9,
        English = 10,
        Estonian = 11,
        Faroese = 12,
        Finnish = 13,
        French = 14,
        German = 15,
        Greek = 16,
        Hebrew = 17,
        Hungarian = 18,
        Icelandic = 19,
        Indonesian = 20,
        Italian = 21,
        Japanese = 22,
        Korean = 23,
        Latvian = 24,
        Lithuanian = 25,
        Norwegian = 26,
        Polish = 27,
        Portuguese = 28,
        Romanian = 29,
        Russian = 30,
        SerboCroatian = 31,
        Slovak = 32,
        Slovenian = 33,
        Spanish = 34,
        Swedish = 35,
        Thai = 36,
        Turkish = 37,
        Ukrainian = 38,
        Vietnamese = 39,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42
    }

    public static class Screen
    {
        static int s_Width = 1280;
        static int s_Height = 720;

        public static int width { get { return s_Width; } }

        public static int height { get { return s_Height; } }

        /// <summary>
        /// The fullscreen argument is ignored and the new size shows in width and height at once in
        /// this stub; Unity ignores neither, applying the switch, fullscreen mode included, only
        /// once the current frame has finished.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width;
            s_Height = height;
        }

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    // No keyboard, mouse or touch here: nothing is ever pressed.
    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;

        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        A = 97,
        Q = 113
    }
}
