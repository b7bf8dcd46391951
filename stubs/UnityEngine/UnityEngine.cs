// A plain stand-in for the Unity engine, which can't be had here: only the types and members that
// src/ calls, and what a host needs to act as the engine. No renderer, physics or animation system.
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 zero => new Vector2(0, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y);
        public Vector2 normalized => this * (1 / magnitude);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        /// <summary>Degrees from one direction to the other, counterclockwise positive, in [-180, 180].</summary>
        public static float SignedAngle(Vector2 from, Vector2 to) =>
            MathF.Atan2(from.x * to.y - from.y * to.x, from.x * to.x + from.y * to.y) * 180 / MathF.PI;
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)MathF.Floor(f);
    }

    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;
    }

    /// <summary>Answers from this frame's input, which the host sets: the keys held, and those pressed in this frame.</summary>
    public static class Input
    {
        public static HashSet<string> held = new(), down = new();

        public static float GetAxisRaw(string axisName) => axisName switch
        {
            "Horizontal" => Held("right") - Held("left"),
            "Vertical" => Held("up") - Held("down"),
            _ => throw new ArgumentException("Input axis " + axisName + " is not set up"),
        };

        public static bool GetKeyDown(string name) => down.Contains(name);

        static float Held(string key) => held.Contains(key) ? 1 : 0;
    }

    public class GameObject
    {
        public string name, tag;
        public bool activeSelf { get; private set; } = true;
        readonly List<Component> components = new();

        public GameObject(string name) { this.name = name; }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Send(component, "Awake", null);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method of that name, private ones too, on every component that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
                Send(component, methodName, value);
        }

        static void Send(Component component, string methodName, object value)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var args = method?.GetParameters().Length > 0 ? new[] { value } : null;
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Collider2D : Component { }

    public class Rigidbody2D : Component
    {
        public Vector2 position;

        public void MovePosition(Vector2 position) => this.position = position;
    }

    public class Animator : Component
    {
        public string playing { get; private set; }

        public void Play(string stateName) => playing = stateName;
    }

    /// <summary>A blank placeholder for art: a name alone.</summary>
    public class Sprite
    {
        public string name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text;
    }
}
