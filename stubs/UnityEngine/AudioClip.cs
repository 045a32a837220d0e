// Stand-in for UnityEngine's AudioClip: in Unity sound data. Here only a name and a length in seconds, which
// AudioSource uses to know how long a play lasts.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        AudioClip() { }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }
}
