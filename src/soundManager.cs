/*
 * Plays sounds through two AudioSources made together on one scene-surviving object. Every public
 * member calls Init first, so whichever one is used first creates both sources.
 */
using UnityEngine;

/// <summary>
/// An effects source and a music source on one kept-alive object, made on first use.
/// </summary>
public static class soundManager
{
    static GameObject holder;
    static AudioSource effects;
    static AudioSource music;

    public static AudioSource Music
    {
        get
        {
            Init();
            return music;
        }
    }

    static void Init()
    {
        if (holder != null)
            return;
        holder = new GameObject("soundManager");
        Object.DontDestroyOnLoad(holder);
        effects = holder.AddComponent<AudioSource>();
        music = holder.AddComponent<AudioSource>();
    }

    public static void playSound(string name)
    {
        Init();
        effects.PlayOneShot(Resources.Load<AudioClip>(name));
    }

    public static void playBGM(string name)
    {
        Init();
        // Assigning the clip and calling Play restarts the music from the beginning, even when the
        // same name is asked for again.
        music.clip = Resources.Load<AudioClip>(name);
        music.Play();
    }

    /// <summary>
    /// music.loop starts false, so a clip from playBGM plays once unless this sets it.
    /// </summary>
    public static void SetBgmLoop(bool loop)
    {
        Init();
        music.loop = loop;
    }
}
