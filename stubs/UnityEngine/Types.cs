// Stand-in for UnityEngine's small types: Vector3, Time, Debug, the yield instructions,
// SerializeField and Application.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public Vector3(float x, float y) : this(x, y, 0f) { }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero { get { return new Vector2(0, 0); } }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Rect
    {
        /// <summary>
        /// The x and y arguments are dropped and only the size is kept, unlike Unity's Rect, which
        /// stores its position as well.
        /// </summary>
        public Rect(float x, float y, float width, float height) { this.width = width; this.height = height; }

        public float width { get; set; }

        public float height { get; set; }
    }

    public static class Random
    {
        static readonly System.Random sRandom = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) { return sRandom.Next(minInclusive, maxExclusive); }

        /// <summary>
        /// NextDouble never returns 1, so the maximum is never produced here, unlike Unity, whose
        /// float Range and value include it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (float)sRandom.NextDouble() * (maxInclusive - minInclusive); }

        public static float value { get { return (float)sRandom.NextDouble(); } }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles { get; set; }

        /// <summary>
        /// The angles are kept exactly as given and no rotation is computed, unlike Unity, which
        /// builds a quaternion and reads the angles back normalised to 0–360.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
    }

    public enum KeyCode { S }

    /// <summary>The player has no keyboard or touch: no key or button is ever pressed.</summary>
    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) { return false; }

        public static bool GetMouseButtonDown(int button) { return false; }

        public static bool GetMouseButtonUp(int button) { return false; }

        public static bool GetMouseButton(int button) { return false; }

        public static Vector3 mousePosition { get { return Vector3.zero; } }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
    }

    public static class Time
    {
        public static float time { get { return Runtime.Time; } }

        public static float deltaTime { get { return Runtime.FrameSeconds; } }

        public static int frameCount { get { return Runtime.sFrame; } }

        /// <summary>
        /// Returns the simulated clock, the same value as time, unlike Unity, which reads the real
        /// elapsed time here.
        /// </summary>
        public static float realtimeSinceStartup { get { return Runtime.Time; } }
    }

    public static class Debug
    {
        /// <summary>Prints the line with the simulated time at which it was logged.</summary>
        public static void Log(object message) { Console.WriteLine("[{0,7:F2}] {1}", Runtime.Time, message); }

        public static void LogError(object message) { Log("Error: " + message); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float mSeconds;

        public WaitForSeconds(float seconds) { mSeconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour mOwner;
        internal readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        internal Func<bool> mReady;
        internal bool mEndOfFrame;
        internal bool mDone;
        internal string mMethodName;

        internal Coroutine(MonoBehaviour owner) { mOwner = owner; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    /// <summary>AddComponent adds the required component first, as Unity does.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type mType;

        public RequireComponent(Type requiredComponent) { mType = requiredComponent; }
    }

    /// <summary>The player's screen: a 16:9 phone in portrait.</summary>
    public static class Screen
    {
        public static int width { get { return 1080; } }

        public static int height { get { return 1920; } }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>The player's working folder, where PlayerPrefs are kept.</summary>
        public static string persistentDataPath { get; internal set; } = Environment.CurrentDirectory;

        public static NetworkReachability internetReachability
        {
            get { return Runtime.Offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
        }
    }
}
