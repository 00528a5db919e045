// Stand-in for Unity's object model (see Engine.cs): objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        public static implicit operator bool(Object o) => o != null && !o.destroyed;
        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).keep = true;
        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, self = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => self;
        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

        public void SetActive(bool value) => Engine.Switch(Engine.Behaviours(Tree()), () => self = value);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            Engine.Switch(new Component[] { c }.OfType<MonoBehaviour>(), () => components.Add(c));
            return c;
        }

        /// <summary>
        /// A method that no behaviour has is skipped silently, unlike Unity's SendMessage, which by
        /// default logs an error when nothing receives it.
        /// </summary>
        public void SendMessage(string method, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, method, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string method, object value = null) => gameObject.SendMessage(method, value);
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set => Engine.Switch(new[] { this }.OfType<MonoBehaviour>(), () => on = value);
        }
        public bool isActiveAndEnabled => on && !destroyed && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Tuple<double, string>> invokes = new List<Tuple<double, string>>();
        internal readonly List<Coroutine> routines = new List<Coroutine>();

        public void Invoke(string methodName, float time) => invokes.Add(Tuple.Create(Engine.now + time, methodName));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Coroutine { routine = routine };
            routines.Add(r);
            Engine.Resume(this, r);
            return r;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal double wake;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;
        public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        /// <summary>
        /// The angles come back exactly as set, so -90 stays -90. Unity returns angles in 0..360,
        /// giving 270.
        /// </summary>
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation.eulerAngles = value; }
        public Transform root => up == null ? this : up.root;

        public Transform parent
        {
            get => up;
            set
            {
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Only the parents' positions are added, so parent rotation and scale are ignored,
            // unlike Unity's world position.
            get => up == null ? localPosition : up.position + localPosition;
            set => localPosition = up == null ? value : value - up.position;
        }
    }
}
