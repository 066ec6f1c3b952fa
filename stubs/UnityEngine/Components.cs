// Stand-in for the Unity engine: transforms, physics, sound, light, text and the engine's static
// services, with only what the game's scripts, the example and the tests call. It is not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        // The stand-in has no parenting, so local and world positions are one.
        public Vector3 localPosition { get => position; set => position = value; }
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin, offsetMax;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    // A sphere of radius around its transform.
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Camera : Behaviour
    {
        // The ray runs from the camera along its forward, whatever the viewport point.
        public Ray ViewportPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);
    }

    public static class Physics
    {
        // The nearest collider on the ray; one that the ray starts inside is not hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = maxDistance;
            foreach (Collider c in Object.FindObjectsOfType<Collider>()) {
                Vector3 toCentre = c.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction);
                float miss = Vector3.Dot(toCentre, toCentre) - along * along;
                if (toCentre.magnitude <= c.radius || along < 0 || miss > c.radius * c.radius) continue;
                float distance = along - (float)Math.Sqrt(c.radius * c.radius - miss);
                if (distance <= nearest) {
                    nearest = distance;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Light : Behaviour
    {
        public float intensity;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        // The last clip played.
        public AudioClip clip;
        float playingUntil;

        public bool isPlaying => Time.time < playingUntil;

        public void PlayOneShot(AudioClip clip)
        {
            if (!clip) return;
            this.clip = clip;
            playingUntil = Time.time + clip.length;
        }

        public void Stop() => playingUntil = 0;
    }

    public class ParticleSystem : Component
    {
        // Counts what was emitted; nothing is drawn.
        public int particleCount;
        public void Emit(int count) => particleCount += count;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public int fontSize;
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    public static class RenderSettings
    {
        public static float fogDensity;
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static bool visible;
        public static CursorLockMode lockState;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // The stand-in's keyboard: an axis reads what the host last set.
    public static class Input
    {
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }

    // Kept in memory; a missing key gives Unity's defaults.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        static T Get<T>(string key, T missing) => saved.TryGetValue(key, out object value) && value is T t ? t : missing;

        public static bool HasKey(string key) => saved.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => saved[key] = value;
        public static void SetFloat(string key, float value) => saved[key] = value;
        public static void SetString(string key, string value) => saved[key] = value;
        public static void DeleteAll() => saved.Clear();
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    // LoadScene takes effect at the end of the frame; the host then builds the scene.
    public static class SceneManager
    {
        internal static int active, loading = -1;
        public static void LoadScene(int sceneBuildIndex) => loading = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = active };
    }
}

namespace UnityEngine.Events { }
