// A plain stand-in for Unity's player (UnityEngine): the player loop, the window, input, time and the log,
// written from this project's calls. PlayerLoop, Screen.currentResolution's setter, Input.mousePosition's setter,
// Input.SetMouseButton and Application.persistentDataPath's setter are the host's side, used by the example.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static List<GameObject> roots = new List<GameObject>();
        static List<Coroutine> waiting = new List<Coroutine>();

        // Loads a scene: Awake and OnEnable for what is active, then every Start.
        public static void Load(params GameObject[] sceneRoots)
        {
            roots.Clear();
            waiting.Clear();
            foreach (GameObject root in sceneRoots)
            {
                AddToScene(root);
            }
            StartPending();
        }

        // One frame: Start where due, Update, then the end of the frame (coroutines), then the mouse buttons' presses end.
        public static void RunFrame()
        {
            // Time advances a fixed sixtieth of a second per frame, unlike Unity, which adds the
            // real frame duration.
            Time.time += 1f / 60f;
            StartPending();
            // Only Update is sent; Unity also sends FixedUpdate and LateUpdate.
            foreach (MonoBehaviour behaviour in Running().ToList())
            {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update");
                }
            }
            List<Coroutine> resumed = waiting;
            waiting = new List<Coroutine>();
            foreach (Coroutine coroutine in resumed)
            {
                Resume(coroutine);
            }
            Input.EndFrame();
        }

        internal static IEnumerable<Component> SceneComponents() => roots.ToList().SelectMany(root => root.GetComponentsInHierarchy());

        internal static void AddToScene(GameObject root)
        {
            roots.Add(root);
            foreach (Component component in root.GetComponentsInHierarchy())
            {
                component.gameObject.isInScene = true;
            }
            if (root.activeInHierarchy)
            {
                ActivationChanged(root, true);
            }
        }

        static IEnumerable<GameObject> Branch(GameObject gameObject) => new[] { gameObject }.Concat(
            gameObject.transform.children.Where(child => child.gameObject.activeSelf).SelectMany(child => Branch(child.gameObject)));

        internal static void ActivationChanged(GameObject gameObject, bool isActive)
        {
            foreach (MonoBehaviour behaviour in Branch(gameObject).SelectMany(member => member.components.OfType<MonoBehaviour>()).ToList())
            {
                if (isActive)
                {
                    if (!behaviour.isAwake)
                    {
                        behaviour.isAwake = true;
                        Call(behaviour, "Awake");
                    }
                    if (behaviour.enabled)
                    {
                        Call(behaviour, "OnEnable");
                    }
                }
                else if (behaviour.isAwake && behaviour.enabled)
                {
                    Call(behaviour, "OnDisable");
                }
            }
        }

        static IEnumerable<MonoBehaviour> Running() => SceneComponents().OfType<MonoBehaviour>()
            .Where(behaviour => behaviour.isAwake && behaviour.enabled && behaviour.gameObject.activeInHierarchy);

        static void StartPending()
        {
            foreach (MonoBehaviour behaviour in Running().Where(behaviour => !behaviour.isStarted).ToList())
            {
                behaviour.isStarted = true;
                Call(behaviour, "Start");
            }
        }

        internal static void Call(MonoBehaviour behaviour, string message)
        {
            for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    try
                    {
                        method.Invoke(behaviour, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogException(e.InnerException);
                    }
                    return;
                }
            }
        }

        // A coroutine runs to its next yield; whatever it yields, it goes on at the end of the frame.
        internal static void Resume(Coroutine coroutine)
        {
            try
            {
                // Unity instead honours the yielded value: null resumes after the next frame's
                // Update, WaitForSeconds after that time.
                if (coroutine.routine.MoveNext())
                {
                    waiting.Add(coroutine);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            waiting.RemoveAll(coroutine => coroutine.owner == owner);
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 640;
        public static Resolution currentResolution { get; set; } = new Resolution { width = 1920, height = 1080 };

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The fullscreen argument is ignored here; Unity switches the window's fullscreen mode
            // with it.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Input
    {
        static bool[] isHeld = new bool[3];
        static bool[] isPressedThisFrame = new bool[3];

        public static Vector3 mousePosition { get; set; }

        public static bool GetMouseButton(int button) => isHeld[button];
        public static bool GetMouseButtonDown(int button) => isPressedThisFrame[button];

        public static void SetMouseButton(int button, bool isDown)
        {
            isPressedThisFrame[button] = isDown && !isHeld[button];
            isHeld[button] = isDown;
        }

        internal static void EndFrame()
        {
            Array.Clear(isPressedThisFrame);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Weltedor", "Stage");

        // Opening a page is the desktop's work: logged, not done.
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            // Only the type and message are written; Unity also logs the stack trace.
            Console.Error.WriteLine(exception.GetType().Name + ": " + exception.Message);
        }
    }

    public static class RectTransformUtility
    {
        // A screen-space overlay canvas: the rect's position is in screen pixels, its pivot at its centre.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }
}
