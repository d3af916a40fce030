using UnityEngine;
using UnityEngine.Audio;
// Script that governs the AudioManager in the scene.
public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Public so Unity serializes it and the Inspector can fill it.
    /// </summary>
    public Sound[] sounds;

    void Awake()
    {
        // One AudioSource on this object for each Sound
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }
    }

    public void Play(string name)
    {
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        s.source.Play();
    }

    public void Pause(string name)
    {
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        s.source.Pause();
    }

    void Update()
    {
       
    }

}
