namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position { get { throw null; } set { } }
        public Vector3 localPosition { get { throw null; } set { } }
        public Vector3 localScale { get { throw null; } set { } }
        public Quaternion rotation { get { throw null; } set { } }
        public Quaternion localRotation { get { throw null; } set { } }
        public Vector3 forward { get { throw null; } set { } }
        public Transform parent { get { throw null; } set { } }
        public int childCount { get { throw null; } }
        public Transform GetChild(int index) { throw null; }
        public void SetParent(Transform parent) { throw null; }
        public void SetParent(Transform parent, bool worldPositionStays) { throw null; }
        public void Rotate(float xAngle, float yAngle, float zAngle) { throw null; }
        public void Rotate(Vector3 eulerAngles, Space relativeTo) { throw null; }
        public void Translate(Vector3 translation, Space relativeTo) { throw null; }
    }
}
