// Stands in for the Unity engine: the frame loop, behaviours' life cycle, coroutines and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// What Unity does between the scripts: the host hands it the scenes and calls Frame.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Lays out each scene by build index, as Unity takes the scenes from its build.
        /// </summary>
        public static Action[] scenes = new Action[0];
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static int sceneToLoad = -1;
        static int frameCount;

        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        /// <summary>
        /// Runs one frame: Awake, Start, Update, coroutines due, OnGUI, end-of-frame coroutines,
        /// then a scene load that was asked for, then time moves on.
        /// </summary>
        public static void Frame()
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray().Where(b => !b.awoken && !b.gameObject.destroyed))
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
            foreach (MonoBehaviour behaviour in Running(false))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in Running(true))
            {
                behaviour.Call("Update");
            }
            Resume(r => !r.endOfFrame && r.frame < frameCount && r.resumeAt <= Time.time);
            foreach (MonoBehaviour behaviour in Running(true))
            {
                behaviour.Call("OnGUI");
            }
            Resume(r => r.endOfFrame);
            if (sceneToLoad >= 0)
            {
                int index = sceneToLoad;
                sceneToLoad = -1;
                foreach (GameObject gameObject in objects.ToArray().Where(o => o.transform.parent == null && !o.kept))
                {
                    Remove(gameObject);
                }
                scenes[index]();
            }
            Input.Clear();
            Time.time += Time.deltaTime;
            frameCount++;
        }

        /// <summary>
        /// Awoken, enabled behaviours on live, active objects, started or not; checked as each is
        /// reached.
        /// </summary>
        static IEnumerable<MonoBehaviour> Running(bool started)
        {
            return behaviours.ToArray().Where(b => b.awoken && b.started == started && !b.gameObject.destroyed && b.enabled && b.gameObject.activeInHierarchy);
        }

        internal static void Remove(GameObject gameObject)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            behaviours.RemoveAll(b => b.gameObject == gameObject);
            foreach (Transform child in gameObject.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine started = new Routine { owner = owner, routine = routine };
            routines.Add(started);
            Step(started);
        }

        /// <summary>
        /// Resumes the waiting coroutines that are due; those of destroyed objects stop.
        /// </summary>
        static void Resume(Func<Routine, bool> due)
        {
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner.gameObject.destroyed)
                {
                    routines.Remove(routine);
                }
                else if (due(routine))
                {
                    Step(routine);
                }
            }
        }

        static void Step(Routine routine)
        {
            bool more;
            try
            {
                more = routine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            object wait = routine.routine.Current;
            routine.frame = frameCount;
            routine.endOfFrame = wait is WaitForEndOfFrame;
            routine.resumeAt = wait is WaitForSeconds seconds ? Time.time + seconds.seconds : 0;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public int frame;
            public bool endOfFrame;
            public float resumeAt;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Method(methodName).Invoke(this, null));
        }

        MethodInfo Method(string name)
        {
            return GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Calls a message such as Update whatever its access; as in Unity, an exception is logged
        /// and the frame goes on.
        /// </summary>
        internal void Call(string message)
        {
            try
            {
                Method(message)?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return 0.02f; }
        }

        public static float time { get; internal set; }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.sceneToLoad = sceneBuildIndex;
        }
    }
}
