// Stand-in for the game engine (Unity): the host's own part, not the engine's API. It holds the
// live objects and the running coroutines, runs frames for a span of simulated time, and holds
// and releases keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Stubs
{
    public static class Host
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static int frame;

        // True while a coroutine has not finished.
        public static bool Busy => routines.Count > 0;

        // Each frame: Start once, Update on behaviours of active objects, then the coroutines resume.
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / Time.fixedDeltaTime); n > 0; n--)
            {
                frame++;
                Time.time = frame * Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Input.NextFrame();
                routines.RemoveAll(routine => !routine.owner);
                List<MonoBehaviour> behaviours = live.Where(obj => obj.activeInHierarchy).SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToList();
                foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => behaviour && !behaviour.started))
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
                foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => behaviour))
                {
                    behaviour.Call("Update");
                }
                foreach (Routine routine in routines.Where(routine => routine.Ready).ToList())
                {
                    routine.Step();
                }
            }
        }

        public static void Hold(KeyCode key, bool held)
        {
            if (held)
            {
                Input.held.Add(key);
            }
            else
            {
                Input.held.Remove(key);
            }
        }

        // An empty scene: no objects, coroutines or held keys, and the time back at 0.
        public static void Clear()
        {
            live.ForEach(obj => obj.destroyed = true);
            live.Clear();
            routines.Clear();
            Input.held.Clear();
            Input.NextFrame();
            Input.NextFrame();
            frame = 0;
            Time.time = 0;
            SceneManager.active = string.Empty;
        }
    }

    internal class Routine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator body;
        object wait;
        int frame;
        float until;

        internal Routine(MonoBehaviour owner, IEnumerator body)
        {
            this.owner = owner;
            this.body = body;
        }

        // After null the next frame, after WaitForSeconds when its time has passed, after a WWW when it is done.
        internal bool Ready => wait switch
        {
            WaitForSeconds => Time.time >= until - 0.0001f,
            WWW www => www.isDone,
            _ => Host.frame > frame,
        };

        internal void Step()
        {
            Host.routines.Remove(this);
            if (body.MoveNext())
            {
                wait = body.Current;
                frame = Host.frame;
                until = Time.time + ((wait as WaitForSeconds)?.seconds ?? 0);
                Host.routines.Add(this);
            }
        }
    }
}
