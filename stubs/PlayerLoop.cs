using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using DG.Tweening;
using UnityEngine.InputSystem;

namespace UnityEngine
{
    // Stand-in for Unity's player loop and scene: the host loads a scene, builds its objects, awakens them
    // and runs frames. The scene loaded last owns the live objects, the running tweens, the enabled actions
    // and the main-thread context on which the scripts' async code goes on.
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> Objects = new();
        internal static readonly List<Tween> Tweens = new();
        internal static readonly List<InputAction> Actions = new();
        private static MainThreadContext context = new();

        // Starts a new, empty scene.
        public static void LoadScene()
        {
            Objects.Clear();
            Tweens.Clear();
            Actions.Clear();
            context = new MainThreadContext();
        }

        // Calls Awake on each active MonoBehaviour of the scene, once the host has set all its fields.
        public static void AwakeScene()
        {
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                Awake(behaviour);
            }
        }

        // Installs the scene's main-thread context on the calling thread, runs the host's input there, then runs
        // frames until no async method is pending, no callback is queued and no tween is running.
        public static void RunFrames(Action input)
        {
            SynchronizationContext.SetSynchronizationContext(context);
            input();
            while (true)
            {
                context.RunQueued();
                if (Tweens.Count > 0)
                {
                    Tween[] running = Tweens.ToArray();
                    Tweens.Clear();
                    foreach (Tween tween in running)
                    {
                        tween.Complete();
                    }
                }
                else if (context.IsIdle)
                {
                    return;
                }
                else
                {
                    Thread.Sleep(1);
                }
            }
        }

        internal static void Awake(MonoBehaviour behaviour)
        {
            if (behaviour != null && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.GetType()
                    .GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(behaviour, null);
            }
        }

        internal static void Forget(GameObject gameObject)
        {
            Objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Forget(child.gameObject);
            }
        }
    }
}
