// Stand-in for the Unity engine: a minimal player loop and scene loading, run by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs one frame a call: Start, the mouse messages, Update, then the coroutines.
    /// </summary>
    public static class PlayerLoop
    {
        /// <summary>
        /// Every object of the scene now loaded.
        /// </summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        /// <summary>
        /// The scenes that the host registered, built by name.
        /// </summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>
        /// Set by Application.Quit.
        /// </summary>
        public static bool Stopped;

        private static readonly List<(IEnumerator routine, int frame, double time)> waiting = new List<(IEnumerator, int, double)>();
        private static GameObject pressed;
        private static int frame;
        private static double now;

        /// <summary>
        /// Runs one frame with the mouse at the given world point, button 0 pressed or released, and a key
        /// pressed.
        /// </summary>
        public static void Frame(float deltaTime, Vector3 mouse, bool down = false, bool up = false, KeyCode key = KeyCode.None)
        {
            frame++;
            now += deltaTime;
            Time.time = (float)now;
            Time.deltaTime = deltaTime;
            Input.mousePosition = mouse;
            Input.down = down;
            Input.up = up;
            Input.key = key;

            var behaviours = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }

            if (down)
            {
                pressed = Objects.FirstOrDefault(o => o.activeInHierarchy && o.GetComponent<Collider2D>()?.OverlapPoint(mouse) == true);
                if (pressed != null) Message(pressed, "OnMouseDown");
            }
            if (up && pressed != null)
            {
                Message(pressed, "OnMouseUp");
                pressed = null;
            }

            foreach (var behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy))
                Send(behaviour, "Update");

            // A coroutine goes on in a later frame than the one in which it yielded.
            foreach (var wait in waiting.ToList().Where(w => w.frame < frame && now >= w.time - 1e-6))
            {
                waiting.Remove(wait);
                Step(wait.routine);
            }

            Input.down = Input.up = false;
            Input.key = KeyCode.None;
        }

        /// <summary>
        /// Runs a coroutine up to its next yield.
        /// </summary>
        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((routine, frame, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        /// <summary>
        /// Every object and coroutine goes, and the scene registered under that name is built.
        /// </summary>
        internal static void Load(string scene)
        {
            Objects.Clear();
            waiting.Clear();
            pressed = null;
            Scenes[scene]();
        }

        private static void Message(GameObject gameObject, string message)
        {
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>())
                Send(behaviour, message);
        }

        // The scripts' messages are private, so they are called by name.
        private static void Send(MonoBehaviour behaviour, string message)
        {
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Loads the scenes that the host registered.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            PlayerLoop.Load(sceneName);
        }
    }
}
