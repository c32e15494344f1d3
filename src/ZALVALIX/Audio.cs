/*
 * Gives the game a music source and an effects source, built together on one scene-surviving
 * object the first time either property is read. Play fetches a clip from Resources by the enum
 * member's name and fires it once on the effects source, leaving the music source alone.
 */
using UnityEngine;

namespace ZALVALIX
{
    public enum AudioList
    {
        Bow, Claw, Sword, Spear, Electric, Btn, Failed
    }

    public enum AudioCategory
    {
        SoundEffect
    }

    /// <summary>
    /// Two sources on one kept-alive object, made on first use.
    /// </summary>
    public static class Audio
    {
        private static GameObject holder;
        private static AudioSource _backgroundMusic;
        private static AudioSource _soundEffect;

        public static AudioSource backgroundMusic
        {
            get { Make(); return _backgroundMusic; }
        }

        public static AudioSource soundEffect
        {
            get { Make(); return _soundEffect; }
        }

        public static void Play(AudioList clip, AudioCategory category = AudioCategory.SoundEffect)
        {
            // The enum member's name is the Resources path, so AudioList.Sword loads the clip
            // named Sword, and the lookup runs on every call.
            soundEffect.PlayOneShot(Resources.Load<AudioClip>(clip.ToString()));
        }

        private static void Make()
        {
            if (holder != null) return;
            holder = new GameObject("Audio");
            Object.DontDestroyOnLoad(holder);
            _backgroundMusic = holder.AddComponent<AudioSource>();
            // The music clip is assigned and set to loop, but nothing here starts it.
            _backgroundMusic.clip = Resources.Load<AudioClip>("BackgroundMusic");
            _backgroundMusic.loop = true;
            _soundEffect = holder.AddComponent<AudioSource>();
        }
    }
}
