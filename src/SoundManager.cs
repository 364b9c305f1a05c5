using UnityEngine;

/// <summary>
/// Plays the menu sounds through its object's AudioSource. The calls are static, so it keeps a
/// reference to itself.
/// </summary>
public class SoundManager : MonoBehaviour {

    public AudioClip buttonSnd;
    public AudioClip menuMusic;

    private static SoundManager instance;

    void Awake () {
        instance = this;
    }

    public static void buttonSndPlay()
    {
        if (GameStats.sfxOn)
        {
            instance.GetComponent<AudioSource>().PlayOneShot(instance.buttonSnd);
        }
    }

    public static void startMusicMenu()
    {
        instance.GetComponent<AudioSource>().clip = instance.menuMusic;
        instance.GetComponent<AudioSource>().Play();
    }
}
