// The host's part (what Unity does for this game): starts the first scene, runs frames on
// simulated time, and turns typed commands into touches, keys and clicks.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class Host
    {
        /// <summary>
        /// Empty touch list set after each simulated frame, so a touch or key lasts exactly one
        /// frame.
        /// </summary>
        static readonly Touch[] none = new Touch[0];

        public static void Main(string[] args)
        {
            // The prefs path is the argument after --prefs; if --prefs is missing or is the last
            // argument, playerprefs.json is used.
            int i = Array.IndexOf(args, "--prefs");
            Start(i >= 0 && i + 1 < args.Length ? args[i + 1] : "playerprefs.json");
            string line;
            // Reads one command per line until end of input. quit returns early because Execute
            // has already called Engine.Quit; end of input calls it here instead.
            while ((line = Console.ReadLine()) != null)
                if (!Execute(line)) return;
            Engine.Quit();
        }

        /// <summary>Clears the world, builds the first scene (the GameManager) and runs its first frame.</summary>
        public static void Start(string prefsFile)
        {
            Engine.Reset(prefsFile);
            Engine.SceneBuilder = World.Scene;
            Engine.PrefabBuilder = World.Prefab;
            Engine.LoadScene("Start");
            Engine.Frame();
        }

        /// <summary>Runs one command; false once the game has quit.</summary>
        public static bool Execute(string line)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (w.FirstOrDefault())
            {
                case null:
                    break;
                case "tap":
                case "tap2":
                    // Exactly two words after the verb are read as a screen pixel, as in tap 640
                    // 360. Anything else is joined back into an object name, so tap 640 on its own
                    // looks for an object named 640.
                    Vector2? at = w.Length == 3 ? new Vector2(Number(w[1]), Number(w[2])) : PointOf(string.Join(" ", w.Skip(1)));
                    if (at is null) break;
                    int fingers = w[0] == "tap" ? 1 : 2;
                    // Began and Ended are sent in two separate frames, so one tap takes two
                    // frames.
                    Touches(at.Value, fingers, TouchPhase.Began);
                    Touches(at.Value, fingers, TouchPhase.Ended);
                    break;
                case "swipe":
                    // Only the word left swipes left; any other word, or none, swipes right.
                    float dx = w.ElementAtOrDefault(1) == "left" ? -60f : 60f;
                    Vector2 p = new Vector2(Screen.width / 2f, Screen.height / 2f);
                    Touches(p, 1, TouchPhase.Began);
                    // Five Moved frames 60 pixels apart: a left swipe from the centre (640, 360)
                    // ends at (340, 360), which makes seven frames in all.
                    for (int k = 1; k <= 5; k++) Touches(p + new Vector2(dx * k, 0f), 1, TouchPhase.Moved);
                    Touches(p + new Vector2(dx * 5, 0f), 1, TouchPhase.Ended);
                    break;
                case "click":
                    Button button = GameObject.Find(w.ElementAtOrDefault(1))?.GetComponent<Button>();
                    if (button is null) Console.WriteLine("no button named " + w.ElementAtOrDefault(1));
                    else button.onClick.Invoke();
                    // A frame runs whether or not a button was found.
                    Engine.Frame();
                    break;
                case "key":
                    // The word after key is not read: any key command sets the escape flag for one
                    // frame.
                    Engine.SetInput(none, true);
                    Engine.Frame();
                    Engine.SetInput(none, false);
                    break;
                case "wait":
                    // Waits one second when no number is given; text that float.Parse cannot read
                    // throws, and nothing here catches it.
                    Engine.Run(Number(w.ElementAtOrDefault(1) ?? "1"));
                    break;
                case "look":
                    Look();
                    break;
                case "quit":
                    Engine.Quit();
                    return false;
                default:
                    Console.WriteLine("commands: tap NAME|X Y, tap2 NAME, swipe left|right, click NAME, key escape, wait SECONDS, look, quit");
                    break;
            }
            return true;
        }

        static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        // The pixel on the screen of the named object's collider centre.
        static Vector2? PointOf(string name)
        {
            GameObject go = GameObject.Find(name);
            if (go is null)
            {
                Console.WriteLine("no active object named " + name);
                return null;
            }
            BoxCollider2D box = go.GetComponent<BoxCollider2D>();
            // The collider offset is added when there is a BoxCollider2D; otherwise the object's
            // own position is used.
            Vector3 world = go.transform.position + (box is null ? new Vector3(0f, 0f) : (Vector3)box.offset);
            return Camera.main.WorldToScreenPoint(world);
        }

        static void Touches(Vector2 at, int fingers, TouchPhase phase)
        {
            // One touch per finger, with fingerIds 0 to fingers-1, all at the same point.
            Engine.SetInput(Enumerable.Range(0, fingers).Select(f => new Touch { fingerId = f, position = at, phase = phase }).ToArray(), false);
            Engine.Frame();
            Engine.SetInput(none, false);
        }

        static void Look()
        {
            Console.WriteLine("scene " + Engine.SceneName);
            foreach (GameObject go in Engine.Active())
            {
                string text = go.GetComponent<GUIText>()?.text ?? go.GetComponent<Text>()?.text;
                Renderer renderer = go.GetComponent<Renderer>();
                // Untagged objects print no tag, and objects with a Renderer print shown or
                // hidden.
                Console.WriteLine("  " + go.name + (go.tag == "Untagged" ? "" : " [" + go.tag + "]") + " " + go.transform.position
                    + (text is null ? "" : " \"" + text + "\"") + (renderer is null ? "" : renderer.enabled ? " shown" : " hidden"));
            }
        }
    }
}
