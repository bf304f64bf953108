using UnityEngine;

public class ExpSlider : MonoBehaviour
{
    public float value { get { throw null; } set { } }
}
