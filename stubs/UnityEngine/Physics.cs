// Stands in for Unity's physics components (Collider, BoxCollider, Rigidbody2D, Joint2D, HingeJoint2D, CircleCollider2D, Collision2D) and, plainly, for its 2D simulation: bodies turn, motors drive, circles that stop touching are told.
using System;
using System.Collections.Generic;
using System.Linq;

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

    /// <summary>Turns about z at its angular velocity (degrees a second), which its angular drag slows until the body sleeps at 0.</summary>
    public sealed class Rigidbody2D : Component
    {
        [SerializeField] float m_AngularVelocity;
        [SerializeField] float m_AngularDrag = 0.05f;

        public float angularVelocity { get { return m_AngularVelocity; } set { m_AngularVelocity = value; } }
        public float angularDrag { get { return m_AngularDrag; } set { m_AngularDrag = value; } }
    }

    public class Joint2D : Behaviour { }

    [Serializable]
    public struct JointMotor2D
    {
        public float motorSpeed;
    }

    /// <summary>While useMotor is on, its motor turns the body on its object at the motor's speed.</summary>
    public sealed class HingeJoint2D : Joint2D
    {
        [SerializeField] bool m_UseMotor;
        [SerializeField] JointMotor2D m_Motor;

        public bool useMotor { get { return m_UseMotor; } set { m_UseMotor = value; } }
        public JointMotor2D motor { get { return m_Motor; } set { m_Motor = value; } }
    }

    public class CircleCollider2D : Component
    {
        [SerializeField] float m_Radius = 0.5f;

        public float radius { get { return m_Radius; } set { m_Radius = value; } }
    }

    public class Collision2D { }

    /// <summary>
    /// The 2D simulation the host runs each frame, in small steps so that a fast body cannot pass through a contact:
    /// motors, turning and drag (a body under 2 degrees a second sleeps), and OnCollisionExit2D to both objects of a pair
    /// of circle colliders that touched and no longer do.
    /// </summary>
    internal static class Physics2D
    {
        const float SleepAngularVelocity = 2f;
        const float MaxDegreesPerStep = 2f;

        static readonly HashSet<Tuple<CircleCollider2D, CircleCollider2D>> contacts = new HashSet<Tuple<CircleCollider2D, CircleCollider2D>>();

        internal static void Reset()
        {
            contacts.Clear();
        }

        internal static void Simulate(float _deltaTime)
        {
            List<Component> all = Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();
            List<Rigidbody2D> bodies = all.OfType<Rigidbody2D>().ToList();
            if (bodies.Count == 0)
                return;
            foreach (HingeJoint2D joint in all.OfType<HingeJoint2D>())
                if (joint.enabled && joint.useMotor && joint.GetComponent<Rigidbody2D>() != null)
                    joint.GetComponent<Rigidbody2D>().angularVelocity = joint.motor.motorSpeed;

            float fastest = bodies.Max(b => Math.Abs(b.angularVelocity));
            int steps = Math.Max(1, (int)Math.Ceiling(fastest * _deltaTime / MaxDegreesPerStep));
            float step = _deltaTime / steps;
            List<CircleCollider2D> circles = all.OfType<CircleCollider2D>().ToList();
            for (int s = 0; s < steps; s++)
            {
                foreach (Rigidbody2D body in bodies)
                    body.transform.Rotate(0, 0, body.angularVelocity * step);
                Touch(circles);
            }
            foreach (Rigidbody2D body in bodies)
            {
                HingeJoint2D joint = body.GetComponent<HingeJoint2D>();
                if (joint != null && joint.enabled && joint.useMotor)
                    continue;
                body.angularVelocity *= 1f / (1f + _deltaTime * body.angularDrag);
                if (Math.Abs(body.angularVelocity) < SleepAngularVelocity)
                    body.angularVelocity = 0;
            }
        }

        static void Touch(List<CircleCollider2D> _circles)
        {
            for (int i = 0; i < _circles.Count; i++)
            {
                for (int j = i + 1; j < _circles.Count; j++)
                {
                    var pair = Tuple.Create(_circles[i], _circles[j]);
                    Vector3 d = pair.Item1.transform.position - pair.Item2.transform.position;
                    if (Math.Sqrt(d.x * d.x + d.y * d.y) <= pair.Item1.radius + pair.Item2.radius)
                        contacts.Add(pair);
                    else if (contacts.Remove(pair))
                    {
                        foreach (MonoBehaviour b in pair.Item1.GetComponents<MonoBehaviour>().Concat(pair.Item2.GetComponents<MonoBehaviour>()))
                            if (b.running)
                                Host.Send(b, "OnCollisionExit2D", new Collision2D());
                    }
                }
            }
        }
    }
}
