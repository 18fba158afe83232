// Stand-in for Unity's Transform (outside code, not rebuilt): the hierarchy, local and world position/rotation
// (world = parent.position + parent.rotation * (parent scale * local)), scale, Find, Translate, Rotate.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform p;
        internal readonly List<Transform> kids = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Transform parent { get => p; set => SetParent(value, true); }

        /// <summary>Reparents; with worldPositionStays the world position, rotation and scale are kept (Unity's parent setter).</summary>
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            if (ReferenceEquals(parent, p) || ReferenceEquals(parent, this)) return;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            bool was = gameObject.activeInHierarchy;
            p?.kids.Remove(this);
            p = parent;
            p?.kids.Add(this);
            if (worldPositionStays) { position = wp; rotation = wr; localScale = Div(ws, p is null ? new Vector3(1f, 1f, 1f) : p.lossyScale); }
            bool now = gameObject.activeInHierarchy;
            if (!was && now) Host.Wake(gameObject);
            else if (was && !now) Host.Sleep(gameObject);
        }

        public Vector3 lossyScale => p is null ? localScale : Mul(p.lossyScale, localScale);

        public Vector3 position
        {
            // World position here combines only the parent's rotation and lossyScale, so a child
            // of a rotated parent that sits inside a non-uniformly scaled one lands differently
            // from Unity, whose full transform matrices also shear it.
            get => p is null ? localPosition : p.position + p.rotation * Mul(p.lossyScale, localPosition);
            set => localPosition = p is null ? value : Div(Quaternion.Inverse(p.rotation) * (value - p.position), p.lossyScale);
        }

        public Quaternion rotation
        {
            get => p is null ? localRotation : p.rotation * localRotation;
            set => localRotation = p is null ? value : Quaternion.Inverse(p.rotation) * value;
        }

        public Vector3 up
        {
            get => rotation * Vector3.up;
            set => rotation = Quaternion.FromToRotation(Vector3.up, value);
        }
        public Vector3 forward => rotation * Vector3.forward;

        public Transform root
        {
            get { var t = this; while (!(t.p is null)) t = t.p; return t; }
        }

        public int childCount => kids.Count;
        public Transform GetChild(int index) => kids[index];

        /// <summary>A child by name or "A/B" path, inactive ones included.</summary>
        public Transform Find(string name)
        {
            var t = this;
            foreach (var part in name.Split('/'))
            {
                t = t.kids.Find(k => k.gameObject.name == part);
                if (t is null) return null;
            }
            return t;
        }
        public Transform FindChild(string name) => Find(name);

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);

        public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();

        static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(a.x / (b.x == 0 ? 1 : b.x), a.y / (b.y == 0 ? 1 : b.y), a.z / (b.z == 0 ? 1 : b.z));
    }
}
