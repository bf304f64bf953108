using UnityEngine;

public class ObjectParticle : MonoBehaviour
{
    public float Life;
    public Vector3 AngleSpeed;
    public Vector3 Speed;
    public Vector3 Gravity;
}
