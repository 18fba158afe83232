// Stand-in for Unity's Component, Behaviour and MonoBehaviour (outside code, not rebuilt): the script side of
// the lifecycle (the loop itself is in Host.cs), Invoke by method name and coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        /// <summary>
        /// After the component is destroyed this still returns the object it was on, with no check;
        /// Unity instead throws MissingReferenceException when a destroyed component's gameObject
        /// is read.
        /// </summary>
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public override string name { get => go.name; set => go.name = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public Component GetComponent(string type) => go.GetComponent(type);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public bool CompareTag(string tag) => go.CompareTag(tag);

        public void SendMessage(string methodName) => go.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
        public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => go.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        internal bool on = true;

        public bool enabled
        {
            get => on;
            set { if (on == value) return; on = value; if (this is MonoBehaviour mb) Host.EnabledChanged(mb); }
        }
        public bool isActiveAndEnabled => on && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started, live; // live: OnEnable sent and no OnDisable since

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => Host.AddInvoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => Host.invokes.RemoveAll(i => i.mb == this);
        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.mb == this && i.name == methodName);

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, Host.NoArg);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Host.Method(GetType(), methodName, value != Host.NoArg);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Host.StartRoutine(this, (IEnumerator)Host.Call(this, m, value), methodName);
        }
        public void StopCoroutine(string methodName)
        {
            foreach (var c in Host.routines) if (c.owner == this && c.method == methodName) c.done = true;
        }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in Host.routines) if (c.owner == this && c.top == routine) c.done = true;
        }
        public void StopAllCoroutines()
        {
            foreach (var c in Host.routines) if (c.owner == this) c.done = true;
        }
    }
}
