namespace UnityEngine
{
    public sealed class HingeJoint2D : Joint2D
    {
        public bool useMotor { get { throw null; } set { } }
    }
}
