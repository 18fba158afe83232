// Stand-in for Unity's GameObject (outside code, not rebuilt): components, activity, tags, Find, SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool self = true, keep, visible;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Host.Attach(this, transform);
            Host.all.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is taken as a tag here, while Unity throws for a tag not defined in the
        /// project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is kept here, while Unity accepts only layers 0 to 31.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => self;
        public bool activeInHierarchy
        {
            get
            {
                for (var t = transform; !(t is null); t = t.p) if (!t.gameObject.self) return false;
                return !destroyed;
            }
        }

        public void SetActive(bool value)
        {
            if (self == value) return;
            bool was = activeInHierarchy;
            self = value;
            if (!was && activeInHierarchy) Host.Wake(this);
            else if (was && !activeInHierarchy) Host.Sleep(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T t) return t;
            return default;
        }
        public Component GetComponent(Type type)
        {
            foreach (var c in comps) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (var c in comps) if (c.GetType().Name == type || c.GetType().FullName == type) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var l = new List<T>();
            foreach (var c in comps) if (c is T t) l.Add(t);
            return l.ToArray();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Host.Attach(this, c);
            if (c is MonoBehaviour mb) Host.WakeOne(mb);
            return c;
        }

        public void SendMessage(string methodName) => Host.Send(this, methodName, Host.NoArg, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => Host.Send(this, methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => Host.Send(this, methodName, Host.NoArg, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Host.Send(this, methodName, value, options);

        /// <summary>The first active object with that name, or with that "A/B" path ("/A/B": A is a root).</summary>
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            var parts = name.Trim('/').Split('/');
            foreach (var g in Host.all)
            {
                if (g.name != parts[parts.Length - 1] || !g.activeInHierarchy) continue;
                var t = g.transform.p;
                int i = parts.Length - 2;
                for (; i >= 0 && !(t is null) && t.gameObject.name == parts[i]; i--) t = t.p;
                if (i < 0 && (!rooted || t is null)) return g;
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (var g in Host.all) if (g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.all.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }
}
