// Stand-in for the Unity engine: objects, components, behaviours, coroutines and the frame, with
// only what the game's scripts, the example and the tests call. It is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // True only for a live object, as Unity's test of an object is.
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        // Takes effect at the end of the frame.
        public static void Destroy(Object o) => Engine.destroying.Add(o);

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in GameObject.all)
                foreach (Component c in go.components)
                    if (go.activeSelf && c is T t) found.Add(t);
            return found.ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        // Awake and OnEnable come with the next frame, after the host has set the fields.
        public T AddComponent<T>() where T : Component, new()
        {
            // Unity runs them inside AddComponent itself.
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        public static GameObject Find(string name) => all.Find(go => go.activeSelf && go.name == name);

        // Deactivating stops the object's coroutines; reactivating brings OnEnable again.
        public void SetActive(bool value)
        {
            // No OnDisable is sent here, unlike Unity, and OnEnable on reactivation waits for the
            // next frame instead of coming inside SetActive.
            if (!value) {
                Engine.coroutines.RemoveAll(c => c.owner.gameObject == this);
                foreach (Component c in components)
                    if (c is MonoBehaviour b) b.live = false;
            }
            activeSelf = value;
        }

        /// <summary>
        /// A method missing on every component is silently ignored here, while Unity's SendMessage
        /// logs an error by default.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b) b.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);

        // Reaches private methods too, as the engine's messages do.
        internal void Call(string method, object arg = null)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal float resumeAt;
        internal bool endOfFrame;

        // Runs to the next yield and notes what it waits for: null, seconds or the frame's end.
        internal void Step()
        {
            if (!routine.MoveNext()) {
                Engine.coroutines.Remove(this);
                return;
            }
            frame = Engine.frameCount;
            endOfFrame = routine.Current is WaitForEndOfFrame;
            resumeAt = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    /// <summary>
    /// The host's side of the stand-in: the example and the tests call Frame once a frame, in place
    /// of the engine's loop, and Reset to start from an empty world.
    /// </summary>
    public static class Engine
    {
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Object> destroying = new List<Object>();
        internal static List<Action> nextFrame = new List<Action>();
        internal static int frameCount;
        static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();

        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray()) Kill(go);
            coroutines.Clear(); destroying.Clear(); nextFrame.Clear(); touching.Clear();
            Input.axes.Clear();
            Time.time = 0;
            SceneManager.active = 0;
            SceneManager.loading = -1;
        }

        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (Action a in Take(nextFrame)) a();

            Each(b => {
                if (!b.awoken) { b.awoken = true; b.Call("Awake"); }
                if (b.enabled && !b.live) { b.live = true; b.Call("OnEnable"); }
            });
            Each(b => { if (b.enabled && !b.started) { b.started = true; b.Call("Start"); } });
            Triggers();
            // No FixedUpdate or LateUpdate runs in this frame loop, unlike Unity's.
            Each(b => { if (b.enabled && b.started) b.Call("Update"); });

            foreach (Coroutine c in coroutines.ToArray())
                if (coroutines.Contains(c) && !c.endOfFrame && c.frame < frameCount && Time.time >= c.resumeAt) c.Step();
            foreach (Coroutine c in coroutines.ToArray())
                if (coroutines.Contains(c) && c.endOfFrame) c.Step();

            foreach (Object o in Take(destroying)) Kill(o);
            if (SceneManager.loading >= 0) {
                foreach (GameObject go in GameObject.all.ToArray()) Kill(go);
                SceneManager.active = SceneManager.loading;
                SceneManager.loading = -1;
            }
        }

        static List<T> Take<T>(List<T> list)
        {
            List<T> taken = new List<T>(list);
            list.Clear();
            return taken;
        }

        // An earlier call may deactivate a later behaviour's object.
        static void Each(Action<MonoBehaviour> call)
        {
            // Behaviours are called in the order their objects were created; Unity sets no such
            // order by default.
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
                if (b.gameObject.activeSelf) call(b);
        }

        static void Kill(Object o)
        {
            o.destroyed = true;
            if (o is GameObject go) {
                GameObject.all.Remove(go);
                foreach (Component c in go.components) c.destroyed = true;
                coroutines.RemoveAll(c => c.owner.gameObject == go);
            } else if (o is Component c) {
                c.gameObject.components.Remove(c);
                coroutines.RemoveAll(r => r.owner == c);
            }
        }

        // OnTriggerStay reaches both objects while a trigger and a non-trigger overlap;
        // OnTriggerExit once when they part.
        static void Triggers()
        {
            // Only OnTriggerStay and OnTriggerExit are sent, never the OnTriggerEnter that Unity
            // sends on first contact, and no Rigidbody is needed.
            List<(Collider, Collider)> now = new List<(Collider, Collider)>();
            Collider[] colliders = Object.FindObjectsOfType<Collider>();
            foreach (Collider a in colliders)
                foreach (Collider b in colliders)
                    if (a.isTrigger && !b.isTrigger && a.gameObject != b.gameObject
                        && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius) {
                        now.Add((a, b));
                        a.gameObject.SendMessage("OnTriggerStay", b);
                        b.gameObject.SendMessage("OnTriggerStay", a);
                    }
            foreach ((Collider a, Collider b) in touching)
                if (!now.Contains((a, b)) && a && b) {
                    a.gameObject.SendMessage("OnTriggerExit", b);
                    b.gameObject.SendMessage("OnTriggerExit", a);
                }
            touching = now;
        }
    }
}
