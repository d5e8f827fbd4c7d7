/*
 * Plays named clips through two audio sources reached by the static Instance. PlaySound maps each
 * NameOfSounds value to a clip: Button goes to soundSource and all others to musicSource, with
 * only MainMenu looping. Each source holds one clip, so a new call replaces what that source was
 * playing; a horn or crash sound stops the menu or level music.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public AudioClip button;
    public AudioClip MainMenu;
    public AudioClip LevelComplete;
    public AudioClip LevelFail;
    public AudioClip HornSound;
    public AudioClip CrashSound;

    public AudioSource soundSource, musicSource;
    public static SoundManager Instance;


    void OnEnable()
    {
            // Static PlaySound calls depend on this having run; the most recently enabled manager
            // becomes Instance.
            Instance = this;

    }


    // Update is called once per frame
    void Update()
    {

    }


    public enum NameOfSounds
    {
        Button,
        MainMenu,
        LevelComplete,
        LevelFail,
        HornSound,
        CrashSound

    }


    /// <summary>
    /// Every case dereferences Instance, so a manager must have been enabled before the first call.
    /// </summary>
    public static void PlaySound(NameOfSounds id)
    {

        switch (id)
        {
            case NameOfSounds.Button:
                Instance.playSound(Instance.button, 1, false);
                break;
            case NameOfSounds.MainMenu:
                Instance.playMusic(Instance.MainMenu, 1, true);
                break;
            case NameOfSounds.LevelComplete:
                Instance.playMusic(Instance.LevelComplete, 1, false);
                break;
            case NameOfSounds.LevelFail:
                Instance.playMusic(Instance.LevelFail, 1, false);
                break;
            case NameOfSounds.HornSound:
                Instance.playMusic(Instance.HornSound, 1, false);
                break;
            case NameOfSounds.CrashSound:
                Instance.playMusic(Instance.CrashSound, 1, false);
                break;
        }

    }

    void playSound(AudioClip sound, float volume, bool isLoop)
    {

        soundSource.clip = sound;
        soundSource.volume = volume;
        soundSource.loop = isLoop;
        soundSource.Play();
    }

    void playMusic(AudioClip sound, float volume, bool isLoop)
    {
        musicSource.clip = sound;
        musicSource.volume = volume;
        musicSource.loop = isLoop;
        musicSource.Play();
    }

}
