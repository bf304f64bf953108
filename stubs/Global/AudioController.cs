// Stands in for the ClockStone Audio Toolkit: AudioController plays a sound item as an AudioObject.
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour
{
    /// <summary>Host hook: the ids of the sounds played, in order.</summary>
    public static readonly List<string> Played = new List<string>();

    /// <summary>Plays the sound item at the parent; sounds have no clips here, so it ends at once.</summary>
    public static AudioObject Play(string audioID, Transform parentObj)
    {
        Debug.Log("AudioController: play " + audioID + " at " + parentObj.name);
        Played.Add(audioID);
        var sound = new GameObject("AudioObject " + audioID);
        sound.transform.SetParent(parentObj);
        return sound.AddComponent<AudioObject>();
    }
}

/// <summary>A playing sound; it ends (and is destroyed) after one frame, having no clip.</summary>
public class AudioObject : MonoBehaviour
{
    void Update()
    {
        Destroy(gameObject);
    }
}
