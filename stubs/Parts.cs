// Stand-in for the Unity engine's parts that hold the state the game's scripts set and read:
// renderers, particles, animator, audio, assets, UI, PlayerPrefs, scenes, input, logging and
// the Social API. Nothing is drawn or heard: a played sound prints its clip's name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    public class TrailRenderer : Renderer
    {
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        MinMaxGradient color;
        public MainModule main => new MainModule { system = this };

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public struct MainModule
        {
            internal ParticleSystem system;

            public MinMaxGradient startColor
            {
                get => system.color;
                set => system.color = value;
            }
        }

        public struct MinMaxGradient
        {
            public Color color, colorMin, colorMax;

            public MinMaxGradient(Color min, Color max)
            {
                color = colorMin = min;
                colorMax = max;
            }

            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient { color = color };
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> values = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            values[name] = value;
        }

        public void SetTrigger(string name)
        {
            // The trigger stays set here; Unity's Animator clears a trigger once a transition uses
            // it.
            values[name] = true;
        }

        public bool GetBool(string name) => values.TryGetValue(name, out bool v) && v;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null)
            {
                Debug.Log("Sound: " + clip.name);
            }
        }
    }

    public static class Resources
    {
        static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>The art and sound are not here: each path names a blank placeholder, the same one each time.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            string key = typeof(T).Name + ":" + path;
            if (!assets.TryGetValue(key, out Object asset))
            {
                assets[key] = asset = new T { name = path };
            }
            return (T)asset;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        internal static void Load(string path)
        {
            file = path;
            values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1])) : new Dictionary<string, int>();
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            // Rewrites the whole file on every SetInt; Unity keeps the change in memory until Save
            // is called or the player quits.
            Save();
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    public static class Input
    {
        internal static bool mouseDown;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            // Only sets Engine.quit, which ends the host's read loop; Unity shuts the player down.
            Engine.quit = true;
        }
    }

    /// <summary>The sign-in and score service: the player is signed in, and what this run reports is kept.</summary>
    public static class Social
    {
        public static SocialPlatforms.LocalUser localUser = new SocialPlatforms.LocalUser();
        internal static Dictionary<string, long> scores = new Dictionary<string, long>();
        internal static List<string> achievements = new List<string>();

        internal static void Reset()
        {
            localUser = new SocialPlatforms.LocalUser();
            scores.Clear();
            achievements.Clear();
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated && (!scores.TryGetValue(board, out long best) || score > best))
            {
                scores[board] = score;
            }
            callback(localUser.authenticated);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (localUser.authenticated && progress >= 100 && !achievements.Contains(achievementID))
            {
                achievements.Add(achievementID);
            }
            callback(localUser.authenticated);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public class LocalUser
    {
        public bool authenticated;

        public void Authenticate(Action<bool> callback)
        {
            // Always signs in at once and calls back true, where a real platform sign-in can fail
            // and answers later.
            authenticated = true;
            callback(true);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static string active;

        public static void LoadScene(string sceneName)
        {
            active = sceneName;
            // The scene is rebuilt at once, inside this call; Unity's LoadScene completes in the
            // next frame.
            Engine.Load();
        }

        public static Scene GetActiveScene() => new Scene { name = active };
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

// Imported by the scripts with nothing in them used.
namespace TMPro
{
}

namespace UnityEngine.UIElements
{
}

namespace UnityEngine.EventSystems
{
}
