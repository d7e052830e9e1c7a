// Stand-in of the Unity engine, not Unity's code: sound, light, rendering, settings and the
// application, each printing what a person would see or hear.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Plays no sound: it prints when it starts or stops playing.</summary>
    public class AudioSource : Behaviour
    {
        public bool loop;
        public float volume = 1;
        public float pitch = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (!isPlaying) Engine.Say($"{name} plays");
            isPlaying = true;
        }

        public void Stop()
        {
            if (isPlaying) Engine.Say($"{name} stops");
            isPlaying = false;
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    /// <summary>Draws no glow: it is only on or off.</summary>
    public class Halo : Behaviour { }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    /// <summary>Kept in a file in the working directory, so settings outlive a restart.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs => prefs ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Prefs.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => Prefs[key] = value;
        public static void Save() => File.WriteAllLines(file, Prefs.Select(pair => $"{pair.Key}={pair.Value}"));
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static bool fullScreen;

        /// <summary>What the monitor offers, smallest first.</summary>
        public static Resolution[] resolutions =
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1920, height = 1080 },
            new Resolution { width = 2560, height = 1440 },
        };

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
            Engine.Say($"Screen {width} x {height} {(fullscreen ? "fullscreen" : "windowed")}");
        }
    }

    public static class QualitySettings
    {
        public static void SetQualityLevel(int index) => Engine.Say($"Quality level {index}");
    }

    public static class Cursor
    {
        static bool? shown;

        public static bool visible
        {
            get => shown ?? true;
            set
            {
                if (shown != value) Engine.Say($"Cursor visible {value}");
                shown = value;
            }
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.Say("Application.Quit");
            Engine.quit = true;
        }
    }
}
