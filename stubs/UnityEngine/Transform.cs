// Stands in for UnityEngine.Transform: position, rotation and scale in a parent/child hierarchy.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>World values compose the parents' translation, rotation and scale (scale per axis, as lossyScale).</summary>
    public class Transform : Component
    {
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;
        Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        /// <summary>
        /// Private in this stub, while Unity's lossyScale is public.
        /// </summary>
        Vector3 lossyScale { get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        /// <summary>Setting it keeps the world position, as SetParent(parent) does.</summary>
        public Transform parent { get { return m_Parent; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from the list here, where Unity
        /// throws a UnityException for a child out of bounds.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>The child of that name (a path such as "a/b" goes down), active or not; null if none.</summary>
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.go.name == part);
                if (t == null)
                    return null;
            }
            return t;
        }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        /// <summary>Moving under an inactive (or out from under one) parent sends OnDisable (or Awake/OnEnable).</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            bool was = go.activeInHierarchy;
            Vector3 p = position;
            Quaternion r = rotation;
            Vector3 s = lossyScale;
            // Unity also sends OnTransformParentChanged to the moved object; this stub sends only
            // the activation messages below.
            Link(parent);
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
                m_LocalScale = parent == null ? s : Divide(s, parent.lossyScale);
            }
            if (was != go.activeInHierarchy)
                go.Activation(!was);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }

        public void Rotate(Vector3 eulerAngles, Space relativeTo)
        {
            if (relativeTo == Space.Self)
                m_LocalRotation = m_LocalRotation * Quaternion.Euler(eulerAngles);
            else
                rotation = Quaternion.Euler(eulerAngles) * rotation;
        }

        public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.Self ? rotation * translation : translation; }

        /// <summary>
        /// Private in this stub, while Unity's TransformPoint and InverseTransformPoint are public.
        /// </summary>
        Vector3 TransformPoint(Vector3 _point)
        {
            Vector3 v = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, _point);
            return m_Parent == null ? v : m_Parent.TransformPoint(v);
        }

        Vector3 InverseTransformPoint(Vector3 _point)
        {
            if (m_Parent != null)
                _point = m_Parent.InverseTransformPoint(_point);
            return Divide(Quaternion.Inverse(m_LocalRotation) * (_point - m_LocalPosition), m_LocalScale);
        }

        static Vector3 Divide(Vector3 a, Vector3 b) { return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z); }

        /// <summary>Re-links the hierarchy only: no world-position keeping, no messages.</summary>
        internal void Link(Transform _parent)
        {
            if (m_Parent != null)
                m_Parent.children.Remove(this);
            m_Parent = _parent;
            if (_parent != null)
                _parent.children.Add(this);
        }

        /// <summary>Takes the place of the object's previous Transform (as a RectTransform does in Unity).</summary>
        internal void TakeOver(Transform _old)
        {
            Serializer.Copy(_old, this, new Dictionary<Object, Object>());
            m_Parent = _old.m_Parent;
            if (m_Parent != null)
                m_Parent.children[m_Parent.children.IndexOf(_old)] = this;
            children.AddRange(_old.children);
            foreach (Transform c in children)
                c.m_Parent = this;
            _old.destroyed = true;
        }
    }
}
