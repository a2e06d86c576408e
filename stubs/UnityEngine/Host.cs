/*
 * Stand-in for the Unity engine's player loop: the host API that the start and the tests use to
 * build a scene, start it and run frames on game time. There is no window: what a player would see
 * or hear is printed, one line each, and kept in printed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        class Invocation
        {
            public MonoBehaviour target;
            public string methodName;
            public double due;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static List<Invocation> invocations = new List<Invocation>();
        static List<Action> nextFrame = new List<Action>();
        static bool started;
        internal static int frames;

        /// <summary>
        /// Every line printed since the scene was made.
        /// </summary>
        public static List<string> printed = new List<string>();

        /// <summary>
        /// Raised when a scene ends, for the services that keep state of their own.
        /// </summary>
        internal static event Action sceneEnded;

        internal static double time { get { return frames * (double)Time.deltaTime; } }

        /// <summary>
        /// Ends the old scene as a scene change does and begins an empty one, to be built and then
        /// started. The finger is lifted.
        /// </summary>
        public static void NewScene()
        {
            foreach (GameObject gameObject in objects.ToArray())
                if (!gameObject.destroyed)
                    Object.DestroyImmediate(gameObject);
            behaviours.Clear();
            invocations.Clear();
            nextFrame.Clear();
            printed.Clear();
            started = false;
            frames = 0;
            Input.fingerDown = false;
            if (sceneEnded != null)
                sceneEnded();
        }

        /// <summary>
        /// Sends Awake and OnEnable to every shown object in the order they were made.
        /// </summary>
        public static void StartScene()
        {
            started = true;
            foreach (GameObject gameObject in objects.ToArray())
                Refresh(gameObject, false);
        }

        /// <summary>
        /// Runs as many frames as that much game time takes, at least one.
        /// </summary>
        public static void Run(float seconds)
        {
            int count = Math.Max(1, (int)Math.Ceiling(seconds / Time.deltaTime - 0.001));
            for (int i = 0; i < count; i++)
                RunFrame();
        }

        static void RunFrame()
        {
            frames++;
            Action[] due = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action action in due)
                action();
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.enabled && !behaviour.started && !behaviour.destroyed)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                if (behaviour.enabled && behaviour.started && !behaviour.destroyed)
                    Send(behaviour, "Update");
            foreach (Invocation invocation in invocations.ToArray())
            {
                if (invocation.due <= time + 0.000001)
                {
                    invocations.Remove(invocation);
                    if (!invocation.target.destroyed)
                        Send(invocation.target, invocation.methodName);
                }
            }
        }

        public static void Print(string line)
        {
            Console.WriteLine(line);
            printed.Add(line);
        }

        /// <summary>
        /// Work that comes on the next frame: a service's answer, a screenshot's file, a coroutine's
        /// next step.
        /// </summary>
        internal static void Later(Action action)
        {
            nextFrame.Add(action);
        }

        internal static void Invoke(MonoBehaviour target, string methodName, float delay)
        {
            invocations.Add(new Invocation { target = target, methodName = methodName, due = time + delay });
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.destroyed && routine.MoveNext())
                Later(() => Step(owner, routine));
        }

        internal static void Refresh(GameObject gameObject, bool withChildren)
        {
            foreach (Component component in gameObject.components.ToArray())
                if (component is MonoBehaviour)
                    Refresh((MonoBehaviour)component);
            if (withChildren)
                foreach (Transform child in gameObject.transform.children.ToArray())
                    Refresh(child.gameObject, true);
        }

        /// <summary>
        /// Sends Awake (once) and OnEnable when the script has come to be shown, OnDisable when it
        /// has stopped; nothing before the start.
        /// </summary>
        internal static void Refresh(MonoBehaviour behaviour)
        {
            if (!started || behaviour.destroyed)
                return;
            if (behaviour.gameObject.activeInHierarchy && !behaviour.enabled)
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
                if (behaviour.gameObject.activeInHierarchy && !behaviour.destroyed && !behaviour.enabled)
                {
                    behaviour.enabled = true;
                    Send(behaviour, "OnEnable");
                }
            }
            else if (!behaviour.gameObject.activeInHierarchy && behaviour.enabled)
            {
                behaviour.enabled = false;
                Send(behaviour, "OnDisable");
            }
        }

        /// <summary>
        /// Calls the script's method of that name that takes nothing, private or public, if it has
        /// one.
        /// </summary>
        internal static void Send(MonoBehaviour target, string methodName)
        {
            MethodInfo method = target.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null)
                return;
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
