using UnityEngine;

public class Area : MonoBehaviour
{
    public int Level;
    public int Population;
    public ZoneBorder ZoneBorder;
}
