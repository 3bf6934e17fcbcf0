/*
 * Stand-in for the Unity engine, which can't be had here: only the members that the project calls,
 * with the engine's semantics for them. Engine is the stand-in's own: the engine runs its frames
 * itself, so RunFrame is the one call that runs a frame for the example and the tests, and Reset
 * empties the world between tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.UI { }

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;

        /// <summary>
        /// Advances Time.time, calls Update on every behaviour of an active object, then resumes
        /// each coroutine whose wait is over.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            frame++;
            Time.time += seconds;
            foreach (GameObject gameObject in objects.ToArray())
                foreach (Component component in gameObject.components.ToArray())
                    if (gameObject.activeSelf && objects.Contains(gameObject))
                        Call(component, "Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
                if (coroutines.Contains(coroutine) && frame >= coroutine.frame && Time.time >= coroutine.time)
                    coroutine.Step();
        }

        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            frame = 0;
            Time.time = 0f;
        }

        internal static void Call(Component component, string method) =>
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// A copy with a new component of each type and the same active state.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.SetActive(original.activeSelf);
            foreach (Component component in original.components)
                copy.AddComponent(component.GetType());
            return copy;
        }

        /// <summary>
        /// Takes the object out of the world at once, with its children and its coroutines.
        /// </summary>
        public static void Destroy(GameObject gameObject)
        {
            Engine.objects.Remove(gameObject);
            Engine.coroutines.RemoveAll(coroutine => coroutine.owner.gameObject == gameObject);
            foreach (GameObject child in Engine.objects.Where(o => o.transform.parent == gameObject.transform).ToArray())
                Destroy(child);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public Transform transform { get; } = new Transform();

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject primitive = new GameObject(type.ToString());
            primitive.AddComponent<Renderer>();
            return primitive;
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.activeSelf && o.name == name);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeSelf)
                component.Wake();
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Activating calls the Awake that each component added while inactive has not had yet.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            for (int i = 0; value && i < components.Count; i++)
                components[i].Wake();
        }
    }

    public class Component : Object
    {
        private bool awake;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal void Wake()
        {
            if (awake)
                return;
            awake = true;
            Engine.Call(this, "Awake");
        }
    }

    public sealed class Transform
    {
        public Transform parent;
        public Vector3 position;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public enum PrimitiveType
    {
        Capsule,
        Cube
    }

    public class Renderer : Component
    {
        public Material material { get; } = new Material();
    }

    public sealed class Material
    {
        public Color color;
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the routine at once up to its first yield; RunFrame resumes it after that.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine coroutine) => Engine.coroutines.Remove(coroutine);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal float time;

        /// <summary>
        /// A yielded null waits for the next frame, a WaitForSeconds also until its seconds have
        /// passed.
        /// </summary>
        internal void Step()
        {
            if (!routine.MoveNext())
            {
                Engine.coroutines.Remove(this);
                return;
            }
            frame = Engine.frame + 1;
            time = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1f;
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f) { a = c.a / 255f };
    }
}
