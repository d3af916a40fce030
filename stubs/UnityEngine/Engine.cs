// Stand-in for Unity's player loop: the frame that the host steps, and the reset between tests.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        public static int frameCount { get; private set; }

        // Clears the scene and the engine's state for the next scene.
        public static void Reset()
        {
            objects.Clear();
            destroyed.Clear();
            coroutines.Clear();
            LeanTween.tweens.Clear();
            frameCount = 0;
            Input.pressed = -1;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            GL.invertCulling = false;
            SceneManager.loadedScene = null;
        }

        // One frame of 1/60 s, in Unity's order.
        public static void Frame()
        {
            frameCount++;
            // Awake comes here on the next frame, for active objects only; Unity calls it as soon
            // as the component is added to an active object.
            each<MonoBehaviour>(b => !b.awoken, b => { b.awoken = true; send(b, "Awake"); });
            each<MonoBehaviour>(b => b.enabled && !b.started, b => { b.started = true; send(b, "Start"); });
            // FixedUpdate runs exactly once per frame here and no LateUpdate is sent; Unity may
            // run FixedUpdate zero or several times per frame and calls LateUpdate after Update.
            each<MonoBehaviour>(b => b.enabled, b => send(b, "FixedUpdate"));
            each<Rigidbody>(r => !r.isKinematic, r => r.fall());
            each<NavMeshAgent>(a => a.enabled, a => a.move());
            each<MonoBehaviour>(b => b.enabled, b => send(b, "Update"));
            LeanTween.update();
            foreach (Coroutine coroutine in coroutines.ToArray())
                if (coroutine.due && !coroutine.step()) coroutines.Remove(coroutine);
            Camera camera = Camera.main;
            if (camera)
                foreach (string message in new[] { "OnPreCull", "OnPreRender", "OnPostRender" })
                    foreach (Component component in camera.gameObject.components.ToArray())
                        if (component is MonoBehaviour b && b.enabled) send(b, message);
            foreach (GameObject gameObject in destroyed) remove(gameObject);
            destroyed.Clear();
            Input.pressed = -1;
        }

        // Components of type T on active objects, in creation order.
        static void each<T>(Func<T, bool> when, Action<T> act)
        {
            foreach (GameObject gameObject in objects.ToArray())
                foreach (Component component in gameObject.components.ToArray())
                    if (gameObject.activeInHierarchy && component is T match && when(match)) act(match);
        }

        static void send(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                method?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                log(e.InnerException);
            }
        }

        // An exception in a script is printed, as Unity's console does, and the frame goes on.
        internal static void log(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message);

        static void remove(GameObject gameObject)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            gameObject.transform.SetParent(null);
            foreach (Transform child in gameObject.transform.children.ToArray()) remove(child.gameObject);
        }
    }
}
