// Stand-in for the Unity engine (not Unity itself): the player loop, time, input and the host log. Engine is this
// stand-in's own class; tests and the example drive frames, taps and keys through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // Every effect the game asks of the host, in order.
        public static readonly List<string> log = new List<string>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> pendingDestroy = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double resumeAt, int frame)> coroutines =
            new List<(MonoBehaviour, IEnumerator, double, int)>();
        static bool inFrame;
        static int frameCount;

        internal static void Log(string entry)
        {
            log.Add(entry);
            Console.WriteLine(entry);
        }

        public static void Reset()
        {
            inFrame = false;
            DestroyAll();
            coroutines.Clear();
            log.Clear();
            PlayerPrefs.values.Clear();
            Input.Reset();
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Time.elapsed = 0;
            RenderSettings.skybox = new Material();
            Physics.contacts.Clear();
            SceneManager.activeScene = "";
        }

        public static void Press(Vector3 screenPoint) { Input.Press(screenPoint); }
        public static void Release() { Input.Release(); }
        public static void Key(KeyCode key) { Input.Key(key); }

        // Runs frames of 0.02 s until that much (unscaled) time has passed.
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--) Frame();
        }

        public static void Frame(float seconds = 0.02f)
        {
            inFrame = true;
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.elapsed += Time.deltaTime;
            Input.NextFrame();

            List<Component> awake;
            while ((awake = Live(c => !c.awoken)).Count > 0)
                foreach (Component c in awake) { c.awoken = true; Send(c, "Awake"); }
            foreach (Component c in Live(c => !c.started && Enabled(c))) { c.started = true; Send(c, "Start"); }
            // FixedUpdate runs exactly once per Frame with that frame's deltaTime here; Unity
            // instead runs it on its fixed timestep, zero or more times per frame.
            Each("FixedUpdate");
            Physics.Step(Time.deltaTime);
            if (Input.GetMouseButtonDown(0) && Camera.main != null
                && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, float.PositiveInfinity))
                SendAll(hit.collider.gameObject, "OnMouseDown");
            Each("Update");
            foreach (var entry in coroutines.ToArray())
                if (entry.frame < frameCount && entry.resumeAt <= Time.elapsed + 1e-6) { coroutines.Remove(entry); Step(entry.owner, entry.routine); }
            Each("LateUpdate");
            inFrame = false;
            FlushDestroys();
        }

        static bool Enabled(Component c) { return !(c is Behaviour b) || b.enabled; }

        // Scripts on active objects, in the order they were made; destroyed objects leave the list only at the end
        // of a frame, so none is destroyed while a frame runs through it.
        static List<Component> Live(Predicate<Component> match)
        {
            var found = new List<Component>();
            foreach (GameObject o in objects.ToArray())
                if (o.activeInHierarchy)
                    foreach (Component c in o.components)
                        if (c is MonoBehaviour && match(c)) found.Add(c);
            return found;
        }

        static void Each(string message)
        {
            foreach (Component c in Live(c => c.started))
                if (c.gameObject.activeInHierarchy && Enabled(c)) Send(c, message);
        }

        // Messages are found by name, private ones too.
        internal static void SendAll(GameObject target, string message, object argument = null)
        {
            foreach (Component c in target.components.ToArray())
                if (c is MonoBehaviour) Send(c, message, argument);
        }

        static void Send(Component c, string message, object argument = null)
        {
            MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        // Runs a coroutine up to its next yield; it goes on in a later frame, once its wait (in scaled time) is over.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) { Step(owner, routine); }

        internal static void StopCoroutines(MonoBehaviour owner) { coroutines.RemoveAll(entry => entry.owner == owner); }

        static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner.destroyed || !owner.gameObject.activeInHierarchy || !routine.MoveNext()) return;
            double wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            coroutines.Add((owner, routine, Time.elapsed + wait, frameCount));
        }

        internal static void Destroy(GameObject target)
        {
            pendingDestroy.Add(target);
            if (!inFrame) FlushDestroys();
        }

        // Unloads every object, as a scene change does.
        internal static void DestroyAll()
        {
            pendingDestroy.AddRange(objects);
            if (!inFrame) FlushDestroys();
        }

        static void FlushDestroys()
        {
            foreach (GameObject o in pendingDestroy.ToArray()) Remove(o);
            pendingDestroy.Clear();
        }

        static void Remove(GameObject o)
        {
            if (o.destroyed) return;
            foreach (Transform child in o.transform.children.ToArray()) Remove(child.gameObject);
            o.destroyed = true;
            foreach (Component c in o.components) c.destroyed = true;
            o.transform.destroyed = true;
            if (o.transform.parent != null) o.transform.parent.children.Remove(o.transform);
            objects.Remove(o);
        }
    }

    public static class Time
    {
        internal static double elapsed;
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)elapsed; } }
        public static float timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum KeyCode { Escape }

    // The mouse (touch) as Engine.Press and Engine.Release drive it; each takes effect on the next frame.
    public static class Input
    {
        static bool pressQueued, releaseQueued, down, up, held;
        static KeyCode? keyQueued, keyDown;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// The button number is ignored, so every button reads as the single mouse; Unity tracks
        /// buttons 0, 1 and 2 separately.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return down; }
        public static bool GetMouseButton(int button) { return held; }
        public static bool GetMouseButtonUp(int button) { return up; }
        public static bool GetKeyDown(KeyCode key) { return keyDown == key; }

        internal static void Press(Vector3 screenPoint) { mousePosition = screenPoint; pressQueued = true; }
        internal static void Release() { releaseQueued = true; }
        internal static void Key(KeyCode key) { keyQueued = key; }

        internal static void NextFrame()
        {
            down = pressQueued;
            up = releaseQueued && !pressQueued;
            held = down || (held && !up);
            releaseQueued &= pressQueued;
            pressQueued = false;
            keyDown = keyQueued;
            keyQueued = null;
        }

        internal static void Reset()
        {
            pressQueued = releaseQueued = down = up = held = false;
            keyQueued = keyDown = null;
            mousePosition = Vector3.zero;
        }
    }
}
