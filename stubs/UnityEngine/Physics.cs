// Stands in for Unity's physics components (Collider, BoxCollider, Rigidbody2D, Joint2D, HingeJoint2D, Collision2D): state only, no simulation.
namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] bool m_IsTrigger;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }
    }

    public sealed class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] Vector3 m_Size = Vector3.one;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public Vector3 size { get { return m_Size; } set { m_Size = value; } }
    }

    public sealed class Rigidbody2D : Component
    {
        [SerializeField] float m_AngularVelocity;

        public float angularVelocity { get { return m_AngularVelocity; } set { m_AngularVelocity = value; } }
    }

    public class Joint2D : Behaviour { }

    public sealed class HingeJoint2D : Joint2D
    {
        [SerializeField] bool m_UseMotor;

        public bool useMotor { get { return m_UseMotor; } set { m_UseMotor = value; } }
    }

    public class Collision2D { }
}
