// Stand-in for UnityEngine.AudioClip and AudioSource: nothing is heard; a source plays its clip
// for the clip's length on the simulated clock (a blank clip lasts one second).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get { return 1f; } }
    }

    public class AudioSource : Behaviour
    {
        float mEndTime;
        bool mPlaying;

        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public float volume { get; set; } = 1f;

        public float pitch { get; set; } = 1f;

        public bool isPlaying { get { return mPlaying && (loop || Time.time < mEndTime); } }

        public void PlayDelayed(float delay)
        {
            mPlaying = clip != null;
            mEndTime = Time.time + delay + (clip != null ? clip.length : 0f);
        }

        public void Stop() { mPlaying = false; }
    }
}
