using UnityEngine;

/// <summary>
/// Sound effects. The scene's SoundBase (with its clips) is used; without one a silent one is made.
/// </summary>
public class SoundBase : MonoBehaviour
{
    private static SoundBase instance;
    public static SoundBase Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("SoundBase").AddComponent<SoundBase>();
            }
            return instance;
        }
    }

    public AudioClip right;
    public AudioClip error;
    public AudioClip congratulate;
    public AudioClip common;
    public AudioClip coin;
    AudioSource audioSource;

    void Awake()
    {
        instance = this;
        audioSource = gameObject.AddComponent<AudioSource>();
    }

    public void PlaySound(AudioClip clip)
    {
        if (clip != null && UserData.GetSound())
        {
            audioSource.PlayOneShot(clip);
        }
    }

    public void PlaySoundClick()
    {
        PlaySound(common);
    }

    //关闭音效时停掉正在播放的
    public void CheckSoundSwitch()
    {
        if (!UserData.GetSound())
        {
            audioSource.Stop();
        }
    }
}
