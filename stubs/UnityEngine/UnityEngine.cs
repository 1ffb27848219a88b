// A plain stand-in for the Unity engine, which cannot run here: the members that the scripts and
// example/ call, and the frame loop. Bodies move by their velocity alone on a level ground at y = 0.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public float magnitude => (float)Math.Sqrt(Dot(this, this));
        public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;

        public void Normalize()
        {
            this = normalized;
        }

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        const float Radians = (float)(Math.PI / 180);
        N.Quaternion q;

        Quaternion(N.Quaternion q)
        {
            this.q = q;
        }

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Radians, x * Radians, z * Radians));

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 forward = this * new Vector3(0, 0, 1), right = this * new Vector3(1, 0, 0), up = this * Vector3.up;
                return new Vector3(Degrees(Math.Asin(-forward.y)), Degrees(Math.Atan2(forward.x, forward.z)), Degrees(Math.Atan2(right.y, up.y)));
            }
        }

        static float Degrees(double radians) => ((float)(radians / Radians) % 360 + 360) % 360;

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);

        public static Vector3 operator *(Quaternion rotation, Vector3 v)
        {
            N.Vector3 turned = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), rotation.q);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        /// <summary>
        /// This stub fixes deltaTime at 0.02. In Unity, it is the measured time since the last
        /// frame and varies.
        /// </summary>
        public const float deltaTime = 0.02f;
    }

    public enum KeyCode { Return }

    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static HashSet<string> pressed = new HashSet<string>();

        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
        public static bool GetButtonDown(string name) => pressed.Contains(name);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key.ToString());
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Here an object is false only when it is null. In Unity, a destroyed object also compares
        /// as false.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original, copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    Component clone = (Component)component.MemberwiseClone();
                    clone.gameObject = copy;
                    copy.components.Add(clone);
                }
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public static List<GameObject> all = new List<GameObject>();
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool started;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                // A message that no behaviour receives is dropped silently here. Unity's default
                // SendMessage logs an error instead.
                method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void Rotate(float x, float y, float z)
        {
            rotation = rotation * Quaternion.Euler(x, y, z);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Camera : Component
    {
        /// <summary>
        /// If no object is tagged MainCamera, First throws here, unlike Unity, which returns null.
        /// </summary>
        public static Camera main => GameObject.all.First(o => o.tag == "MainCamera").GetComponent<Camera>();
    }

    public enum RigidbodyConstraints { None, FreezeRotation }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true, isKinematic;
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component
    {
        public Rigidbody attachedRigidbody => rigidbody;
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public Vector3 moveDirection;
    }

    public struct RaycastHit
    {
        public Vector3 normal;
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            float gap = Math.Min(point1.y, point2.y) - radius;
            hit = new RaycastHit { normal = Vector3.up };
            // This stub compares only the lowest capsule point's height above y = 0 against the
            // distance covered along a downward direction. Unlike Unity, it checks no collider in
            // the scene, and the hit normal is always up.
            return gap >= 0 && gap <= maxDistance * -direction.y;
        }
    }

    public static class Application
    {
        public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
        static string level;

        public static void LoadLevel(string name)
        {
            level = name;
        }

        public static void Frame()
        {
            if (level != null)
            {
                GameObject.all.Clear();
                levels[level]();
                level = null;
            }
            GameObject[] objects = GameObject.all.ToArray();
            foreach (GameObject o in objects.Where(o => !o.started))
            {
                o.started = true;
                o.SendMessage("Start");
            }
            foreach (GameObject o in objects)
            {
                Rigidbody body = o.GetComponent<Rigidbody>();
                if (body != null && !body.isKinematic)
                {
                    // Unlike Unity, this stub ignores useGravity, constraints and collisions. A
                    // body moves by its velocity alone, and its y is raised to at least 1.
                    Vector3 position = o.transform.position + body.velocity * Time.deltaTime;
                    position.y = Math.Max(position.y, 1);
                    o.transform.position = position;
                }
            }
            foreach (GameObject o in objects)
            {
                o.SendMessage("Update");
            }
            foreach (GameObject o in objects)
            {
                o.SendMessage("LateUpdate");
            }
        }
    }
}
