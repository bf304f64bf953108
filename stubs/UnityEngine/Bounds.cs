// Stands in for UnityEngine.Bounds: an axis-aligned box.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Bounds
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] Vector3 m_Size;

        public Bounds(Vector3 center, Vector3 size)
        {
            m_Center = center;
            m_Size = size;
        }

        /// <summary>
        /// Read-only here, though Unity lets center and size be set.
        /// </summary>
        public Vector3 center { get { return m_Center; } }
        public Vector3 size { get { return m_Size; } }

        /// <summary>Faces included.</summary>
        public bool Contains(Vector3 point)
        {
            Vector3 d = point - m_Center;
            return Math.Abs(d.x) <= m_Size.x / 2 && Math.Abs(d.y) <= m_Size.y / 2 && Math.Abs(d.z) <= m_Size.z / 2;
        }
    }
}
