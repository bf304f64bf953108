namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        public GameObject(string name) { }
        public Transform transform { get { throw null; } }
        public int layer { get { throw null; } set { } }
        public bool activeSelf { get { throw null; } }
        public void SetActive(bool value) { throw null; }
        public T AddComponent<T>() where T : Component { throw null; }
        public T GetComponent<T>() { throw null; }
        public T GetComponentInChildren<T>() { throw null; }
        public T[] GetComponentsInChildren<T>() { throw null; }
    }
}
