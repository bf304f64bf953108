using UnityEngine;

/// <summary>
/// A flying part: it moves at its speed, falls by its gravity, spins, and is gone after its life.
/// </summary>
public class ObjectParticle : MonoBehaviour
{
    public float Life;
    public Vector3 AngleSpeed;
    public Vector3 Speed;
    public Vector3 Gravity;

    void Update()
    {
        transform.position += Speed * Time.deltaTime;
        Speed += Gravity * Time.deltaTime;
        transform.Rotate(AngleSpeed * Time.deltaTime, Space.Self);
        Life -= Time.deltaTime;
        if (Life <= 0)
            Destroy(gameObject);
    }
}
