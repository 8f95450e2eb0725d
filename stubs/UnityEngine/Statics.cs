// Stand-in for the Unity engine (not Unity's code): saved values, scene loading, mouse, physics and
// the value types the scripts in src/ call, with only the members they use.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Ints and strings by key for the run; a missing key reads 0 or "".</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out var value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out var value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }
    }

    public static class Application
    {
        /// <summary>Records the scene asked for; the running scene's objects end with the frame.</summary>
        public static void LoadLevel(string name)
        {
            Host.level = name;
            Host.loading = true;
            Host.Say("loads scene " + name);
        }
    }

    public static class Input
    {
        /// <summary>True in the frame of a host click only.</summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && Host.clicked != null;
        }

        public static Vector3 mousePosition { get { return new Vector3(); } }
    }

    public static class Physics
    {
        /// <summary>With no geometry, the ray hits the object the host clicked, while it is in the scene.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            if (Host.clicked == null || !Host.scene.Contains(Host.clicked)) return false;
            hit.transform = Host.clicked.transform;
            return true;
        }
    }

    public struct Ray { }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public record struct Vector3(float x, float y, float z);

    public record struct Quaternion(float x, float y, float z, float w);
}
