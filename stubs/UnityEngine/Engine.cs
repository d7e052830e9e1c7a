// Stand-in of the Unity engine, not Unity's code: the frame that the start runs once per input
// step, with time, input, coroutines, the GUI, scene loading and the console on standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool quit;
        internal static bool clickLanded;
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int frame;
        static Dictionary<string, int> logged = new Dictionary<string, int>(), loggedNow = new Dictionary<string, int>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public float until;
        }

        /// <summary>One frame of 1/60 s with these keys held, this mouse delta and this label clicked.</summary>
        public static void Frame(IEnumerable<KeyCode> keys = null, Vector2 mouse = default, string click = null)
        {
            Input.Next(keys ?? Enumerable.Empty<KeyCode>(), mouse);
            frame++;
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            var control = click == null ? null : Control(click);
            if (control is UI.Toggle toggle) toggle.isOn = !toggle.isOn;
            if (control is UI.Button button) button.onClick.Invoke();
            clickLanded = control != null;
            foreach (var behaviour in Behaviours()) Call(behaviour, "FixedUpdate");
            touching = Physics.Step(touching);
            foreach (var behaviour in Behaviours()) Call(behaviour, "Update");
            Resume(false);
            GUI.Begin(click);
            foreach (var behaviour in Behaviours()) Call(behaviour, "OnGUI");
            GUI.End();
            Resume(true);
            Flush();
            SceneManager.EndOfFrame();
        }

        /// <summary>One frame in which the GUI button of this label, or else the UI control of this
        /// name, is clicked; false where nothing of that name could be.</summary>
        public static bool Click(string label)
        {
            Frame(click: label);
            return clickLanded;
        }

        /// <summary>The UI control of this name that the pointer reaches: active, enabled and
        /// interactable, under no disabled Canvas.</summary>
        public static UI.Selectable Control(string name) => objects.Where(o => o.name == name && o.activeInHierarchy)
            .Select(o => o.GetComponent<UI.Selectable>())
            .FirstOrDefault(c => c != null && c.enabled && c.interactable && !UnderDisabledCanvas(c.transform));

        static bool UnderDisabledCanvas(Transform t) =>
            t != null && (t.GetComponent<Canvas>() is Canvas canvas && !canvas.enabled || UnderDisabledCanvas(t.parent));

        internal static void Load(string scene)
        {
            objects.Clear();
            routines.Clear();
            touching.Clear();
            Say($"Scene {scene} loaded");
            SceneManager.buildSettings[scene]();
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (var o in objects.ToArray())
                foreach (var behaviour in o.components.OfType<MonoBehaviour>().ToArray())
                    if (behaviour.isActiveAndEnabled) yield return behaviour;
        }

        internal static void Send(GameObject target, string method, object argument)
        {
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToArray())
                if (behaviour.isActiveAndEnabled) Call(behaviour, method, argument);
        }

        /// <summary>Calls the method if the script declares it; an exception is logged, as Unity's console shows it.</summary>
        static void Call(MonoBehaviour behaviour, string method, params object[] arguments)
        {
            var found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found == null) return;
            try { found.Invoke(behaviour, found.GetParameters().Length == 0 ? null : arguments); }
            catch (TargetInvocationException e) { Debug.Log($"{e.InnerException.GetType().Name} in {behaviour.GetType().Name}.{method}: {e.InnerException.Message}"); }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            if (Advance(routine)) routines.Add(routine);
        }

        static bool Advance(Routine routine)
        {
            if (!routine.steps.MoveNext()) return false;
            routine.frame = frame;
            routine.until = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }

        /// <summary>Resumes the coroutines that are due: WaitForEndOfFrame ones after the GUI, the others before it.</summary>
        static void Resume(bool endOfFrame)
        {
            foreach (var routine in routines.ToArray())
            {
                if (!routine.owner.isActiveAndEnabled || (routine.steps.Current is WaitForEndOfFrame) != endOfFrame) continue;
                if (routine.frame == frame && !endOfFrame || Time.time < routine.until) continue;
                if (!Advance(routine)) routines.Remove(routine);
            }
        }

        /// <summary>Console lines, collapsed as the console's Collapse does: a message logged again in
        /// the next frames is counted, and the count shows when it stops.</summary>
        internal static void Log(string message)
        {
            if (loggedNow.TryGetValue(message, out int count) || logged.TryGetValue(message, out count))
                loggedNow[message] = count + 1;
            else
            {
                Say(message);
                loggedNow[message] = 1;
            }
        }

        /// <summary>Prints the count of each run that was not logged again in this frame; between
        /// frames, of every run, so that what follows reads in order.</summary>
        public static void Flush()
        {
            foreach (var run in logged.Where(run => !loggedNow.ContainsKey(run.Key) && run.Value > 1))
                Say($"{run.Key} (x{run.Value})");
            logged = loggedNow;
            loggedNow = new Dictionary<string, int>();
        }

        internal static void Say(string line) => Console.WriteLine(line);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time;
    }

    public enum KeyCode { None, W, A, S, D, E, F, R, Space, Escape }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        static Vector2 mouse;

        internal static void Next(IEnumerable<KeyCode> keys, Vector2 mouseDelta)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
            mouse = mouseDelta;
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
        public static bool GetButtonUp(string button) => button == "Jump" && GetKeyUp(KeyCode.Space);
        public static float GetAxis(string axis) => GetAxisRaw(axis);

        public static float GetAxisRaw(string axis) => axis switch
        {
            "Horizontal" => Axis(KeyCode.A, KeyCode.D),
            "Vertical" => Axis(KeyCode.S, KeyCode.W),
            "Mouse X" => mouse.x,
            "Mouse Y" => mouse.y,
            _ => 0,
        };

        static float Axis(KeyCode negative, KeyCode positive) => (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);
    }

    /// <summary>Draws nothing: it records the labels of a frame, prints them when they change and
    /// answers true for the button whose label the frame clicks.</summary>
    public static class GUI
    {
        static List<string> drawn = new List<string>(), shown = new List<string>();
        static string clicked;

        internal static void Begin(string click)
        {
            clicked = click;
            drawn = new List<string>();
        }

        internal static void End()
        {
            if (!drawn.SequenceEqual(shown))
                Engine.Say(drawn.Count == 0 ? "GUI: nothing" : "GUI: " + string.Join(" ", drawn.Select(l => $"[{l}]")));
            shown = drawn;
        }

        public static void Box(Rect position, string text) => drawn.Add(text);

        public static bool Button(Rect position, string text)
        {
            drawn.Add(text);
            if (text != clicked) return false;
            Engine.clickLanded = true;
            return true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message?.ToString() ?? "Null");
        public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame { }

    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
        internal string scene;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scenes of the build, each with what builds it; the start fills it.</summary>
        public static readonly Dictionary<string, Action> buildSettings = new Dictionary<string, Action>();
        static string next;
        static AsyncOperation loading;

        /// <summary>The scene loads at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            if (buildSettings.ContainsKey(sceneName)) next = sceneName;
            else Engine.Say($"Scene '{sceneName}' couldn't be loaded because it is not in the build settings");
        }

        /// <summary>Progress climbs to 0.9, then waits there for allowSceneActivation.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            loading = new AsyncOperation { scene = sceneName };
            return loading;
        }

        internal static void EndOfFrame()
        {
            if (loading != null && loading.progress < 0.9f) loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
            else if (loading != null && loading.allowSceneActivation)
            {
                loading.isDone = true;
                LoadScene(loading.scene);
                loading = null;
            }
            if (next == null) return;
            var scene = next;
            next = null;
            loading = null;
            Engine.Load(scene);
        }
    }
}
