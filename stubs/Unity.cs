// Stand-in for the Unity engine (UnityEngine, UnityEngine.VFX, Unity.Mathematics): only the members
// this project calls. There is no engine loop; the host sets Time.deltaTime and Camera.main.
using System;

namespace Unity.Mathematics
{
    public record struct int2(int x, int y);
}

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z);

    public class Transform
    {
        public Vector3 position { get; set; }
    }

    public class GameObject
    {
        public GameObject(string p_name) { }

        public Transform transform { get; } = new Transform();
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool p_value) => activeSelf = p_value;

        /// <summary>
        /// Sends no Awake or other message, unlike Unity.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() => new T { gameObject = this };
    }

    public class Object
    {
        internal bool destroyed;

        /// <summary>
        /// Takes effect at once, whereas Unity destroys the object after the current Update loop.
        /// </summary>
        public static void Destroy(Object p_object) => p_object.destroyed = true;

        public static bool operator ==(Object p_a, Object p_b) => p_a?.destroyed == false ? ReferenceEquals(p_a, p_b) : p_b?.destroyed != false;
        public static bool operator !=(Object p_a, Object p_b) => !(p_a == p_b);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set => field = destroyed ? throw new InvalidOperationException() : value; } = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class Light : Behaviour { }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Settable here; Unity's is read-only and finds the camera tagged MainCamera.
        /// </summary>
        public static Camera main { get; set; }
    }

    public class ScriptableObject { }

    public static class Time
    {
        public static float deltaTime { get; set; }
    }

    public static class Debug
    {
        public static void LogError(object p_message) => Console.Error.WriteLine(p_message);
    }

    public class SerializeField : Attribute { }

    public class CreateAssetMenu : Attribute
    {
        public string menuName { get; set; }
        public string fileName { get; set; }
    }
}

namespace UnityEngine.VFX
{
    public class VisualEffect : Behaviour { }
}
