/*
 * Maps string tags to audio clips through a serialized list. The first instance to wake becomes
 * the global instance, and any later one only logs an error. GetAudioClip returns the first
 * matching clip, or null when no entry matches.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AudioToTag
{
    public string tag;
    public AudioClip audio;
}

public class AudioSingleton : MonoBehaviour
{
    public static AudioSingleton instance;
    public List<AudioToTag> list;

    public void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Debug.LogError("There is already a AudioSingleton");
        }
    }

    public AudioClip GetAudioClip(string tag)
    {
        foreach (AudioToTag at in list)
        {
            if (at.tag == tag)
            {
                return at.audio;
            }
        }

        return null;
    }
}
