namespace UnityEngine
{
    public class Collision2D
    {
    }
}
