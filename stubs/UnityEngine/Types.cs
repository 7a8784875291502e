// Stand-in for the Unity engine: maths, colours, time, random numbers, input and the application.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0f, 1f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
    }

    /// <summary>Keeps the Euler angles it was made from: the scripts only turn about z.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color black => new Color(0, 0, 0);
    }

    public static class ColorUtility
    {
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = new Color();
            string hex = htmlString.TrimStart('#');
            if (hex.Length == 6) hex += "FF";
            // Only six or eight hex digits parse here, with or without '#'. Unity also takes three
            // or four digits and colour names such as red, and reads a string without '#' as a
            // name.
            if (hex.Length != 8 || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v)) return false;
            color = new Color((v >> 24) / 255f, (v >> 16 & 255) / 255f, (v >> 8 & 255) / 255f, (v & 255) / 255f);
            return true;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
        public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
        public static float Abs(float f) => Math.Abs(f);
        public static int Abs(int i) => Math.Abs(i);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float PingPong(float t, float length)
        {
            float r = t % (2 * length);
            if (r < 0) r += 2 * length;
            return length - Math.Abs(r - length);
        }
    }

    public static class Random
    {
        private static readonly System.Random source = new System.Random();

        /// <summary>Leaves out the maximum; with the bounds reversed it gives a value in (max, min].</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive < maxExclusive) return source.Next(minInclusive, maxExclusive);
            if (minInclusive > maxExclusive) return source.Next(maxExclusive + 1, minInclusive + 1);
            return minInclusive;
        }

        /// <summary>Keeps both bounds, in either order.</summary>
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (maxInclusive - minInclusive) * (float)source.NextDouble();
    }

    public static class Time
    {
        public static float time => (float)Engine.clock;
        /// <summary>
        /// Every frame here lasts a fixed 0.02 s whatever timeScale holds. In Unity deltaTime
        /// varies from frame to frame and is scaled by timeScale, so it is 0 when timeScale is 0.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float timeScale = 1f;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode key;
        public static bool GetKeyDown(KeyCode k) => k != KeyCode.None && k == key;
    }

    public static class Application
    {
        /// <summary>No browser here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
        public static void Quit() => Engine.quit = true;
    }
}
