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

       
    }

    void Updating()
    {
       
    }

}
