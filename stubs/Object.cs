// Stand-in for the Unity engine's objects and components (UnityEngine), not the engine itself: only the members that
// the game's scripts, its own classes and its start program call. Engine.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        internal bool destroyed;
        string objectName;

        // A component has its object's name.
        public string name
        {
            get => this is Component c ? c.gameObject.name : objectName;
            set => objectName = value;
        }

        // Like the engine's objects, one that is null or destroyed counts as false.
        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

        // A copy of the prefab with copies of its components and their field values.
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)") { active = original.active };
            copy.components.Clear();
            foreach (var component in original.components)
            {
                var c = (Component)component.MemberwiseClone();
                c.gameObject = copy;
                c.OnCloned();
                copy.components.Add(c);
            }
            if (copy.active && !Engine.loading) Engine.Enable(copy);
            return copy;
        }

        // Takes effect at the end of the frame, or after t seconds of game time.
        public static void Destroy(Object obj, float t = 0) => Engine.doomed.Add((obj, Engine.time + t));

        public static T FindObjectOfType<T>() where T : Component => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Component => Engine.Live().SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool inScene;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            inScene = true;
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && inScene;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Only active objects of the scene are found.
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(o => o.name == name);

        // Switching on calls OnEnable at once; switching off stops the object's coroutines.
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (!inScene || Engine.loading) return;
            if (value) Engine.Enable(this);
            else foreach (var b in components.OfType<MonoBehaviour>()) b.StopAllCoroutines();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponent<T>();
        internal virtual void OnCloned() { }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void Translate(Vector3 translation) => position += translation;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal class Routine
        {
            public IEnumerator body;
            public string name;
            public double wakeAt;
            public int frame;
        }

        internal bool started;
        internal List<Routine> routines = new List<Routine>();

        internal override void OnCloned()
        {
            started = false;
            routines = new List<Routine>();
        }

        // The first step runs at once, the rest in later frames (Engine.Frame).
        public void StartCoroutine(IEnumerator routine) => StartRoutine(routine, null);

        public void StartCoroutine(string methodName) => StartRoutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null), methodName);

        public void StopCoroutine(string methodName) => routines.RemoveAll(r => r.name == methodName);

        public void StopCoroutine(IEnumerator routine) => routines.RemoveAll(r => r.body == routine);

        public void StopAllCoroutines() => routines.Clear();

        public static void print(object message) => Debug.Log(message);

        void StartRoutine(IEnumerator body, string name)
        {
            var routine = new Routine { body = body, name = name };
            routines.Add(routine);
            Step(routine);
        }

        internal void Step(Routine routine)
        {
            routine.frame = Time.frameCount;
            bool more;
            try { more = routine.body.MoveNext(); }
            catch (Exception e) { Engine.Error(e); more = false; }
            if (!more) routines.Remove(routine);
            else routine.wakeAt = routine.body.Current is WaitForSeconds wait ? Engine.time + wait.seconds : 0;
        }
    }
}
