// Stand-in for the game engine (UnityEngine): scene loading, the frame loop, time, input, saved
// settings, the console and the small types the scripts name. The host (example/) registers the
// scene setups and drives the frames with Time.Advance.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The scene setups by build index, registered by the host.</summary>
        public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static bool isLoading;
        static int? pending;

        public static int loadedLevel { get; private set; }

        /// <summary>The level is swapped in at the end of the frame.</summary>
        public static void LoadLevel(int index) => pending = index;

        /// <summary>Closes the game: every object goes, kept or not. A later LoadLevel starts again.</summary>
        public static void Quit()
        {
            pending = null;
            foreach (var go in GameObject.all.ToArray()) if (go.transform.parent is null) go.Destroy();
        }

        internal static void Frame()
        {
            Time.frameCount++;
            foreach (var mb in Live(m => !m.started))
            {
                mb.started = true;
                mb.Send("Start");
            }
            foreach (var mb in Live(m => m.started)) if (!mb.destroyed && mb.gameObject.activeSelf) mb.Send("Update");
            foreach (var c in Coroutine.running.ToArray()) if (c.due) c.Step();
            Coroutine.running.RemoveAll(c => c.done);
            foreach (var call in invokes.Where(i => Time.Reached(i.at)).ToArray())
            {
                invokes.Remove(call);
                if (call.owner != null) call.owner.Send(call.method);
            }
            LoadPending();
            Input.keyUp = null;
        }

        static MonoBehaviour[] Live(Func<MonoBehaviour, bool> which) => GameObject.all.Where(g => g.activeSelf)
            .SelectMany(g => g.behaviours).Where(m => m.awoken && m.enabled && which(m)).ToArray();

        static void LoadPending()
        {
            if (pending is not int index) return;
            pending = null;
            foreach (var go in GameObject.all.ToArray()) if (go.transform.parent is null && !go.kept) go.Destroy();
            var survivors = GameObject.all.ToArray();
            loadedLevel = index;
            isLoading = true;
            try { levels[index](); }
            finally { isLoading = false; }
            foreach (var go in GameObject.all.Except(survivors).Where(g => g.activeSelf).ToArray())
                foreach (var mb in go.behaviours) if (!go.destroyed) mb.Wake();
            foreach (var go in survivors.Where(g => g.activeSelf))
                foreach (var mb in go.behaviours) mb.Send("OnLevelWasLoaded", index);
            Debug.Log("level " + index + " loaded");
        }
    }

    public static class Time
    {
        public static int frameCount { get; internal set; }
        public static float time => frameCount / 60f;

        // Frames fall on 1/60 s steps: a moment is reached on the frame that rounds to it.
        internal static bool Reached(float moment) => time >= moment - 0.0001f;

        /// <summary>The host's call: runs frames of 1/60 s for this long, at least one.</summary>
        public static void Advance(float seconds)
        {
            for (int n = Math.Max(1, (int)Math.Round(seconds * 60)); n > 0; n--) Application.Frame();
        }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static KeyCode? keyUp;
        public static Vector3 mousePosition;

        public static bool GetKeyUp(KeyCode key) => keyUp == key;

        /// <summary>The host's call: the key is let go, so GetKeyUp is true in the next frame.</summary>
        public static void PressKey(KeyCode key) => keyUp = key;
    }

    /// <summary>Saved settings, kept in a small text file in the working folder.</summary>
    public static class PlayerPrefs
    {
        const string FilePath = "PlayerPrefs.txt";

        static Dictionary<string, int> Read() => File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => Read().ContainsKey(key);
        public static int GetInt(string key) => Read().TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll() => File.Delete(FilePath);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        internal static void LogException(Exception e) =>
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public enum SystemLanguage
    {
        Arabic, Chinese, Dutch, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
