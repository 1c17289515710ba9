// Stand-in for the Unity engine: the player loop. This class is the stand-in's own, not Unity's API.
// The host drives it: each frame runs Awake and Start for new scripts, Update for scripts on active
// objects, the tweens, the animators' finished one-shots and the Invoke calls that are due, Awake and
// Start for scripts that became active on the way, then the Destroys and a requested scene load.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// All state is static and shared with the other stubs: GameObject and Transform register
    /// roots, new components register scripts, and Invoke, Destroy and the tween stub fill the
    /// lists that Frame drains. The host must call Frame once per frame. A scene registered with
    /// RegisterScene is built only at the end of the Frame that follows RequestScene, after every
    /// root has been marked destroyed and all pending lists have been cleared.
    /// </summary>
    public static class EngineLoop
    {
        class Script
        {
            public MonoBehaviour behaviour;
            public bool awoken;
            public bool started;
        }

        class Call
        {
            public MonoBehaviour behaviour;
            public string method;
            public float due;
        }

        static List<GameObject> roots = new List<GameObject>();
        static List<Script> scripts = new List<Script>();
        static List<Call> invokes = new List<Call>();
        static List<GameObject> toDestroy = new List<GameObject>();
        static List<Func<float, bool>> tweens = new List<Func<float, bool>>();
        static List<KeyValuePair<int, Action>> nextFrame = new List<KeyValuePair<int, Action>>();
        static int frameCount;
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string sceneToLoad;

        public static float time;
        public static string sceneName;

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void RequestScene(string name)
        {
            sceneToLoad = name;
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            frameCount++;
            WakeScripts();
            foreach (Script script in scripts.ToArray())
            {
                // Unity also sends LateUpdate and FixedUpdate, but this loop sends only Update.
                if (script.started && Alive(script.behaviour) && script.behaviour.enabled && script.behaviour.gameObject.activeInHierarchy)
                    Send(script.behaviour, "Update");
            }
            foreach (Func<float, bool> tween in tweens.ToArray())
            {
                if (!tween(deltaTime))
                    tweens.Remove(tween);
            }
            foreach (KeyValuePair<int, Action> action in nextFrame.ToArray())
            {
                if (action.Key < frameCount && nextFrame.Remove(action))
                    action.Value();
            }
            foreach (Call due in invokes.ToArray())
            {
                if (due.due <= time + 0.0001f && invokes.Remove(due) && Alive(due.behaviour))
                    Send(due.behaviour, due.method);
            }
            WakeScripts();
            Input.EndFrame();
            foreach (GameObject gameObject in toDestroy.ToArray())
            {
                // Unity sends OnDisable and OnDestroy to the scripts of a destroyed object, but
                // this stub sends neither, so cleanup written in those methods never runs.
                MarkDestroyed(gameObject);
                if (gameObject.transform.parent != null)
                    gameObject.transform.SetParent(null);
                roots.Remove(gameObject);
            }
            toDestroy.Clear();
            scripts.RemoveAll(script => !Alive(script.behaviour));
            if (sceneToLoad != null)
                LoadScene();
        }

        static void LoadScene()
        {
            foreach (GameObject root in roots)
            {
                MarkDestroyed(root);
            }
            roots.Clear();
            scripts.Clear();
            invokes.Clear();
            tweens.Clear();
            nextFrame.Clear();
            sceneName = sceneToLoad;
            sceneToLoad = null;
            scenes[sceneName]();
            WakeScripts();
        }

        // Awake for scripts whose object is active, then Start for those not started yet, again
        // while that activates more.
        static void WakeScripts()
        {
            bool woke = true;
            while (woke)
            {
                woke = false;
                for (int i = 0; i < scripts.Count; i++)
                {
                    Script script = scripts[i];
                    if (!script.awoken && Alive(script.behaviour) && script.behaviour.gameObject.activeInHierarchy)
                    {
                        script.awoken = woke = true;
                        Send(script.behaviour, "Awake");
                    }
                }
                for (int i = 0; i < scripts.Count; i++)
                {
                    Script script = scripts[i];
                    if (script.awoken && !script.started && Alive(script.behaviour) && script.behaviour.enabled && script.behaviour.gameObject.activeInHierarchy)
                    {
                        script.started = woke = true;
                        Send(script.behaviour, "Start");
                    }
                }
            }
        }

        static bool Alive(MonoBehaviour behaviour)
        {
            return !behaviour.gameObject.destroyed;
        }

        static void Send(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = null;
            for (Type type = behaviour.GetType(); info == null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            }
            if (info == null)
                return;
            try
            {
                info.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        static void MarkDestroyed(GameObject gameObject)
        {
            gameObject.destroyed = true;
            foreach (Transform child in gameObject.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        public static List<GameObject> Roots()
        {
            return new List<GameObject>(roots);
        }

        internal static void AddRoot(GameObject gameObject)
        {
            if (!roots.Contains(gameObject))
                roots.Add(gameObject);
        }

        internal static void RemoveRoot(GameObject gameObject)
        {
            roots.Remove(gameObject);
        }

        internal static void AddScript(MonoBehaviour behaviour)
        {
            scripts.Add(new Script { behaviour = behaviour });
        }

        internal static void AddInvoke(MonoBehaviour behaviour, string method, float delay)
        {
            invokes.Add(new Call { behaviour = behaviour, method = method, due = time + delay });
        }

        internal static void DestroyAtFrameEnd(GameObject gameObject)
        {
            toDestroy.Add(gameObject);
        }

        internal static void AddTween(Func<float, bool> step)
        {
            tweens.Add(step);
        }

        internal static void AtNextFrame(Action action)
        {
            nextFrame.Add(new KeyValuePair<int, Action>(frameCount, action));
        }
    }
}
