// A plain stand-in for Unity, which does not run here: what src/ and the start call. Nothing is
// drawn, there is no physics but the ray, and the maths is System.Numerics'.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// Here only null counts as false, whereas Unity also gives false for an object that has been
    /// destroyed.
    /// </summary>
    public static implicit operator bool(Object o) => o != null;
    /// <summary>
    /// The object leaves the scene list at once, whereas Unity destroys it only after the current
    /// frame's updates.
    /// </summary>
    public static void Destroy(GameObject obj) => GameObject.scene.Remove(obj);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject { tag = original.tag };
        original.components.ForEach(c => copy.Attach((Component)c.MemberwiseClone()));
        (copy.transform.position, copy.transform.rotation) = (position, rotation);
        return copy;
    }
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public List<Component> components = new();
    public Transform transform = new();
    public string tag;
    public bool activeSelf = true;
    public GameObject() => scene.Add(this);
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() => Attach(new T());

    internal T Attach<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    /// <summary>
    /// Every script gets the message, even one on an inactive object, and only a non-public method
    /// is found. Unity skips inactive objects and calls a public method as well.
    /// </summary>
    public static void SendToScene(string message)
    {
        foreach (var script in scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()))
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);
    }
}

public class Transform
{
    Vector3 localPosition;
    Quaternion localRotation = Quaternion.Identity;
    Vector3 origin => parent?.position ?? default;
    Quaternion turn => parent?.rotation ?? Quaternion.Identity;
    public Vector3 forward => Vector3.Transform(Vector3.UnitZ, rotation);
    public Vector3 position { get => origin + Vector3.Transform(localPosition, turn); set => localPosition = Vector3.Transform(value - origin, Quaternion.Inverse(turn)); }
    public Quaternion rotation { get => turn * localRotation; set => localRotation = Quaternion.Inverse(turn) * value; }
    public Transform parent { get; set { var (a, b) = (position, rotation); field = value; (position, rotation) = (a, b); } }
    public void Rotate(float x, float y, float z) => rotation *= Quaternion.Euler(x, y, z);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Collider : Component { }

public class Rigidbody : Component
{
    public Vector3 velocity;
    public bool isKinematic;
}

public record struct Ray(Vector3 origin, Vector3 direction);

public struct RaycastHit
{
    public Collider collider;
}

public static class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = default;
        var direction = Vector3.Normalize(ray.direction);
        foreach (var c in GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Collider>()))
        {
            // Where the ray enters the collider, a sphere of radius 0.5; NaN on a miss.
            var m = ray.origin - c.transform.position;
            var b = Vector3.Dot(m, direction);
            var distance = -b - System.MathF.Sqrt(b * b - m.LengthSquared() + 0.25f);
            if (distance >= 0 && distance <= maxDistance)
                (maxDistance, hitInfo.collider) = (distance, c);
        }
        return hitInfo.collider;
    }
}

public enum KeyCode { E, F, L }

public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static List<KeyCode> keysDown = new();
    /// <summary>
    /// An axis that was never set reads as 0 here, whereas Unity throws for an axis name it does
    /// not know.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public static class Time
{
    public static float deltaTime;
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Mathf
{
    public const float Deg2Rad = System.MathF.PI / 180;
    public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);
    public static float Ceil(float f) => System.MathF.Ceiling(f);

    extension(Vector3 v)
    {
        public float y => v.Y;
    }

    extension(Quaternion)
    {
        public static Quaternion Euler(float x, float y, float z) => Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad);
        public static Quaternion LookRotation(Vector3 forward) => Quaternion.CreateFromRotationMatrix(System.Numerics.Matrix4x4.CreateWorld(default, -forward, Vector3.UnitY));
    }
}

public enum Color { blue, red }

public record struct Rect(float x, float y, float width, float height);

public static class GUI
{
    public static void Box(Rect position, string text) => System.Console.WriteLine(text);
}

public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);
    public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
}
