// Stand-in for Unity's plain components (not Unity's code): no rendering and no sound, only the
// state that scripts set, and prints of what would be heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Orthographic camera showing 5 world units above and below its centre.</summary>
    public class Camera : Component
    {
        internal float orthographicSize = 5f;

        public static Camera main =>
            Engine.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c is not null);

        float UnitsPerPixel => 2f * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(
            transform.position.x + (p.x - Screen.width / 2f) * UnitsPerPixel,
            transform.position.y + (p.y - Screen.height / 2f) * UnitsPerPixel,
            transform.position.z + p.z);

        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(
            (p.x - transform.position.x) / UnitsPerPixel + Screen.width / 2f,
            (p.y - transform.position.y) / UnitsPerPixel + Screen.height / 2f,
            p.z - transform.position.z);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public class ParticleRenderer : Renderer { }

    public class ParticleSystem : Component { }

    public class AudioSource : Component
    {
        public void Play() => Console.WriteLine("[audio] " + name + " play");
        public void Stop() => Console.WriteLine("[audio] " + name + " stop");
    }

    /// <summary>Plays a clip's events: at their times, each calls its method on the object by SendMessage.</summary>
    public class Animation : Component
    {
        public bool playAutomatically;
        readonly List<(float time, string method)> events = new List<(float, string)>();

        public void AddEvent(float time, string method) => events.Add((time, method));

        public void Play() => Engine.StartCoroutine(this, Clip());

        System.Collections.IEnumerator Clip()
        {
            float at = 0f;
            foreach (var e in events.ToList())
            {
                yield return new WaitForSeconds(e.time - at);
                at = e.time;
                gameObject.SendMessage(e.method);
            }
        }
    }

    public class GUIText : Component
    {
        public string text = "";
    }

    public class GUITexture : Behaviour
    {
        public Color color = Color.black;
        public Rect pixelInset;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>The methods wired to the button, called on a click.</summary>
        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) => listeners.Add(call);
            public void Invoke() => listeners.ForEach(call => call());
        }
    }
}
