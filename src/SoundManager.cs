using UnityEngine;

/// <summary>
/// Music and click sounds kept across scenes; musicOn and soundOn are 1 when on and are saved in
/// PlayerPrefs. While off, the music sources are disabled, so Play on them stays silent.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public static int musicOn = 1;
    public static int soundOn = 1;

    public AudioSource menuMusic;
    public AudioSource gameplayMusic;
    public AudioSource buttonClick;
    public AudioSource buttonClick2;

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        musicOn = PlayerPrefs.GetInt("musicOn", 1);
        soundOn = PlayerPrefs.GetInt("soundOn", 1);
        ApplySettings();
    }

    public void ApplySettings()
    {
        menuMusic.enabled = musicOn == 1;
        gameplayMusic.enabled = musicOn == 1;
    }

    public void Play_ButtonClick()
    {
        if (soundOn == 1)
            buttonClick.Play();
    }

    public void Play_ButtonClick2()
    {
        if (soundOn == 1)
            buttonClick2.Play();
    }

    public void Stop_MenuMusic()
    {
        menuMusic.Stop();
    }

    public void Stop_GameplayMusic()
    {
        gameplayMusic.Stop();
    }
}
