// Stand-in for the Unity engine (not Unity itself, no renderer, no physics): it keeps the scene's
// objects, calls the scripts' lifecycle methods by name, runs frames on a fixed clock, fakes
// touches and keys, and prints what a person would see or hear. Engine is its own driver API for
// the console player and the tests; everything else in this folder mirrors UnityEngine members.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;
        public static double now;
        public static int screenWidth = 1280, screenHeight = 720;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<string> printed = new List<string>();
        public static readonly List<Action> nextFrame = new List<Action>();
        public static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static Action<string> echo;
        public static string prefsFile, loadedLevel, pendingLevel;
        public static bool quit, building;
        public static Touch? touch;
        public static Vector3 pointer;
        public static KeyCode? key;

        public static void Print(string line)
        {
            printed.Add(line);
            echo?.Invoke(line);
        }

        /// <summary>The T of each active object that has one, where enabled if it can be switched off, in the objects' order.</summary>
        public static List<T> Active<T>() where T : Component => objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>())
            .Where(c => c && (!(c is Behaviour b) || b.enabled)).ToList();

        public static IEnumerable<MonoBehaviour> Behaviours(IEnumerable<GameObject> from) =>
            from.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        /// <summary>Runs a change of active or enabled state and calls Awake, OnEnable and OnDisable on what it switched.</summary>
        internal static void Switch(IEnumerable<MonoBehaviour> affected, Action change)
        {
            var list = affected.ToList();
            var was = list.Select(b => b.isActiveAndEnabled).ToList();
            change();
            if (building) return;
            for (int i = 0; i < list.Count; i++)
            {
                var b = list[i];
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (b.isActiveAndEnabled != was[i]) Call(b, b.isActiveAndEnabled ? "OnEnable" : "OnDisable");
            }
        }

        public static object Call(object target, string method, object arg = null)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
                if (m != null) return m.Invoke(target, arg == null ? null : new[] { arg });
            }
            return null;
        }

        public static void LoadPrefs(string file)
        {
            prefsFile = file;
            if (!File.Exists(file)) return;
            foreach (var parts in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                prefs[parts[1]] = parts[0] == "i" ? int.Parse(parts[2]) : (object)parts[2];
        }

        internal static void SavePrefs()
        {
            if (prefsFile != null)
                File.WriteAllLines(prefsFile, prefs.Select(p => (p.Value is int ? "i\t" : "s\t") + p.Key + "\t" + p.Value));
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the named scene.</summary>
        public static void LoadNow(string level)
        {
            foreach (var o in objects.Where(o => !o.transform.root.gameObject.keep).ToList())
            {
                foreach (var b in Behaviours(new[] { o }).Where(b => b.isActiveAndEnabled)) Call(b, "OnDisable");
                Destroy(o);
            }
            loadedLevel = level;
            int first = objects.Count;
            building = true;
            scenes[level]();
            building = false;
            foreach (var b in Behaviours(objects.Skip(first).ToList()).Where(b => b.gameObject.activeInHierarchy))
            {
                b.awoken = true;
                Call(b, "Awake");
                if (b.isActiveAndEnabled) Call(b, "OnEnable");
            }
        }

        /// <summary>
        /// Removal here is immediate and calls no OnDestroy, unlike Unity's Object.Destroy, which
        /// waits until the end of the frame and calls OnDestroy.
        /// </summary>
        internal static void Destroy(Object o)
        {
            o.destroyed = true;
            if (o is GameObject g)
            {
                g.components.ForEach(c => c.destroyed = true);
                objects.Remove(g);
            }
            else ((Component)o).gameObject.components.Remove((Component)o);
        }

        public static void Step()
        {
            now += FrameTime;
            var live = Behaviours(objects);
            foreach (var b in live.Where(b => b.isActiveAndEnabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in live.Where(b => b.isActiveAndEnabled && b.started)) Call(b, "Update");
            // A click fires when a touch ends inside the button's collider rectangle, wherever it
            // began. Unity's UI needs the press and the release on the same button.
            if (touch?.phase == TouchPhase.Ended)
                foreach (var button in Active<UI.Button>())
                    if (button.GetComponent<Collider>().screenRect.Contains(pointer)) button.onClick.Invoke();
            foreach (var b in live.Where(b => !b.destroyed))
            {
                foreach (var due in b.invokes.Where(i => i.Item1 <= now + 1e-6).ToList())
                {
                    b.invokes.Remove(due);
                    Call(b, due.Item2);
                }
                foreach (var r in b.routines.ToList())
                    if (b.gameObject.activeInHierarchy && now >= r.wake) Resume(b, r);
            }
            var actions = nextFrame.ToList();
            nextFrame.Clear();
            actions.ForEach(a => a());
            touch = null;
            key = null;
            if (pendingLevel != null)
            {
                var level = pendingLevel;
                pendingLevel = null;
                LoadNow(level);
            }
        }

        internal static void Resume(MonoBehaviour owner, Coroutine r)
        {
            if (!r.routine.MoveNext())
            {
                owner.routines.Remove(r);
                return;
            }
            // Any yielded value other than WaitForSeconds waits one frame here, including a nested
            // coroutine. Unity waits for a yielded coroutine to finish.
            r.wake = r.routine.Current is WaitForSeconds w ? now + w.seconds - 1e-6 : now + FrameTime / 2;
        }

        public static void Wait(float seconds)
        {
            for (double end = now + seconds - 1e-6; now < end && !quit;) Step();
        }

        /// <summary>A touch that begins at one point, is dragged over a few frames and ends at another.</summary>
        public static void Drag(Vector3 from, Vector3 to, int moves = 0)
        {
            Frame(TouchPhase.Began, from);
            for (int i = 1; i <= moves; i++) Frame(TouchPhase.Moved, Vector3.Lerp(from, to, (float)i / (moves + 1)));
            Frame(TouchPhase.Ended, to);
        }

        static void Frame(TouchPhase phase, Vector3 at)
        {
            if (quit) return;
            pointer = at;
            touch = new Touch { phase = phase, position = at };
            Step();
        }

        /// <summary>The colliders a person can see and tap now: active, enabled, and not on a hidden GUI texture.</summary>
        public static IEnumerable<Collider> Tappable() =>
            Active<Collider>().Where(c => !(c.GetComponent<GUITexture>() is GUITexture t && !t.enabled)).ToList();

        public static Collider Find(string name) => Tappable().LastOrDefault(c => c.name == name);

        public static bool Tap(string name)
        {
            var c = Find(name);
            if (c == null) return false;
            var r = c.screenRect;
            var at = new Vector3(r.x + r.width / 2, r.y + r.height / 2);
            Drag(at, at);
            return true;
        }

        public static void Press(KeyCode code)
        {
            key = code;
            Step();
        }
    }
}
