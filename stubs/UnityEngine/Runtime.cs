// Stands in for the Unity engine, which can't be had here: time, screen, input, prefs, resources,
// rendering and 2D physics components, plainly. The camera maps screen points to the same world points.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Frames are fixed at twenty a second of game time.</summary>
    public static class Time
    {
        public static float deltaTime = 0.05f;
    }

    public static class Screen
    {
        public static int width = 720, height = 1280;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    /// <summary>Kept in PlayerPrefs.txt in the working folder, so that progress survives a restart.</summary>
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>Loads a sprite by the name of its PNG in the Resources folder beside the program.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Sprite { name = path } as T : null;
    }

    public enum SystemLanguage { English, Russian }

    public static class Application
    {
        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;
    }

    public enum TouchScreenKeyboardType { Default, NumberPad }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Canvas : Behaviour { }

    public class Camera : Behaviour
    {
        public static Camera main = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other) =>
            Math.Abs(transform.position.x - other.transform.position.x) < (size.x + other.size.x) / 2
            && Math.Abs(transform.position.y - other.transform.position.y) < (size.y + other.size.y) / 2;
    }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam) =>
            Math.Abs(screenPoint.x - rect.position.x) <= rect.sizeDelta.x / 2
            && Math.Abs(screenPoint.y - rect.position.y) <= rect.sizeDelta.y / 2;
    }
}
