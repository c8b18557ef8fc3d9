// A plain stand-in for the Unity engine: the state that the engine keeps for the scripts (time,
// screen, input, physics, saved settings, what OnGUI drew). The host sets these each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int width, height;
    }

    public enum KeyCode { J = 106 }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static Vector3 acceleration;
        // The mouse button that went down in this frame, -1 for none.
        public static int buttonDownThisFrame = -1;
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

        public static bool GetMouseButtonDown(int button) { return button == buttonDownThisFrame; }
        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
        public static Color black { get { return new Color { a = 1 }; } }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class Texture : Object
    {
    }

    // Blank: it only has a name.
    public class Texture2D : Texture
    {
    }

    public static class GUI
    {
        // What the scripts drew in this frame's OnGUI: each rect with its Texture or label text.
        public static readonly List<(Rect rect, object content)> drawn = new List<(Rect, object)>();

        public static void DrawTexture(Rect position, Texture image) { drawn.Add((position, image)); }
        public static void Label(Rect position, string text, GUIStyle style) { drawn.Add((position, text)); }
    }
}
