// Stand-in for the Unity engine (UnityEngine), which cannot be had here: input, time, screen,
// saved preferences, quality levels, resources and the immediate-mode GUI, with the members that
// the scripts under src/ call. Input is what the example feeds for one frame; the GUI only records
// what it would show, with no layout or drawing.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode
    {
        /// <summary>
        /// Only two keys are defined, and their numeric values differ from Unity's.
        /// </summary>
        C,
        Escape
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        internal static readonly List<KeyCode> keys = new List<KeyCode>();
        internal static readonly List<Touch> fingers = new List<Touch>();

        public static int touchCount { get { return fingers.Count; } }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        // No mouse is fed.
        public static float GetAxis(string axisName)
        {
            return 0f;
        }

        public static Touch GetTouch(int index)
        {
            return fingers[index];
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static bool showCursor = true;

        /// <summary>
        /// The size is always 1024 by 768, whereas Unity reports the current screen size.
        /// </summary>
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    // Kept in a plain file in the working directory, a "key<TAB>value" line each.
    public static class PlayerPrefs
    {
        private const string FILE_NAME = "PlayerPrefs.txt";

        private static Dictionary<string, string> Read()
        {
            Dictionary<string, string> prefs = new Dictionary<string, string>();
            if (File.Exists(FILE_NAME))
            {
                foreach (string line in File.ReadAllLines(FILE_NAME))
                {
                    string[] pair = line.Split('\t');
                    prefs[pair[0]] = pair[1];
                }
            }
            return prefs;
        }

        private static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in prefs)
                lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(FILE_NAME, lines);
        }

        public static int GetInt(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? int.Parse(value) : 0;
        }

        public static void SetInt(string key, int value)
        {
            Write(key, value.ToString());
        }

        public static string GetString(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Write(key, value);
        }
    }

    public static class QualitySettings
    {
        private static int level;

        public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }

        public static int GetQualityLevel()
        {
            return level;
        }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            // applyExpensiveChanges is ignored here; in Unity it decides whether expensive changes
            // are applied.
            level = index;
        }
    }

    // The game's resources are its files under src/Assets/Resources, copied beside the program.
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(System.AppContext.BaseDirectory, "Assets", "Resources", path + ".png");
            return File.Exists(file) ? new Texture2D { name = Path.GetFileName(path) } : null;
        }
    }

    public enum TextAnchor
    {
        MiddleCenter
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
        public TextAnchor alignment;

        public static GUIStyle none { get { return new GUIStyle(); } }
    }

    public class GUISkin
    {
        public GUIStyle button = new GUIStyle();
        public GUIStyle label = new GUIStyle();
        public GUIStyle toggle = new GUIStyle();
    }

    public class GUILayoutOption
    {
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();

        // A texture button shows its texture's name.
        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            return Engine.Draw(image.name, true);
        }
    }

    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            return Engine.Draw(text, true);
        }

        public static bool RepeatButton(string text, params GUILayoutOption[] options)
        {
            // This is true only in the frame in which the text is clicked, unlike Unity's
            // RepeatButton, which is true in every frame the button is held.
            return Engine.Draw(text, true);
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
            Engine.Draw(text, false);
        }

        public static void BeginArea(Rect screenRect)
        {
        }

        public static void EndArea()
        {
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void BeginVertical(params GUILayoutOption[] options)
        {
        }

        public static void EndVertical()
        {
        }

        public static void FlexibleSpace()
        {
        }

        public static GUILayoutOption MinWidth(float minWidth)
        {
            return new GUILayoutOption();
        }

        public static GUILayoutOption MaxWidth(float maxWidth)
        {
            return new GUILayoutOption();
        }
    }
}
