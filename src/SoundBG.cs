using UnityEngine;

/// <summary>
/// Background music, looped. The scene's SoundBG (with its clips) is used; without one a silent one is made.
/// </summary>
public class SoundBG : MonoBehaviour
{
    private static SoundBG instance;
    public static SoundBG Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("SoundBG").AddComponent<SoundBG>();
            }
            return instance;
        }
    }

    public AudioClip bgMain;
    public AudioClip bgGame;
    AudioSource audioSource;

    void Awake()
    {
        instance = this;
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.loop = true;
    }

    public void PlaySound(AudioClip clip)
    {
        audioSource.clip = clip;
        CheckMusicSwitch();
    }

    public void CheckMusicSwitch()
    {
        if (UserData.GetMusic())
        {
            audioSource.Play();
        }
        else
        {
            audioSource.Stop();
        }
    }
}
