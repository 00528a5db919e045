// Stand-in for Unity's built-in components and assets (see Engine.cs). Picking is a plain screen
// rectangle per collider, given when the scene is built; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera main => Engine.Active<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera");

        public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = transform.position, direction = Vector3.forward, screenPoint = position };
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        internal Vector3 screenPoint;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public class Collider : Behaviour
    {
        /// <summary>Where the collider lies on the screen, in pixels from the bottom left.</summary>
        public Rect screenRect;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit
            {
                collider = Engine.Active<Collider>().LastOrDefault(c => c.screenRect.Contains(ray.screenPoint))
            };
            return hit.collider != null;
        }
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = new Color(1, 1, 1);
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class GUITexture : Behaviour
    {
        public Texture2D texture;
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Engine.Print("sound: " + clip.name);
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action call) => listeners.Add(call);
        public void Invoke() => listeners.ToList().ForEach(l => l());
    }
}

namespace UnityEngine.UI
{
    /// <summary>A UI button: a release on its object's collider rectangle calls onClick, as the scene wires it.</summary>
    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}
