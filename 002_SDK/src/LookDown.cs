/*
 * While the roulette spins, keeps world rotation at zero each frame.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LookDown : MonoBehaviour
{
    void LateUpdate()
    {
        if (UIRoulette.rolling)
            transform.rotation = Quaternion.Euler(Vector3.zero);
    }
}
