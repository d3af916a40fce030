// Stand-in for Unity's audio (AudioClip, AudioSource, the UnityEngine.Audio namespace). Nothing is
// heard: a source only knows whether it plays.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Pause() => isPlaying = false;
    }
}

namespace UnityEngine.Audio
{
    // Empty type; it gives the UnityEngine.Audio namespace that the scripts import a member.
    public class AudioDummy
    {
    }
}
