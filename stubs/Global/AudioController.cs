using UnityEngine;

public class AudioController : MonoBehaviour
{
    public static AudioObject Play(string audioID, Transform parentObj) { throw null; }
}
