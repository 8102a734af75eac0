using UnityEngine;

/// <summary>
/// The menu's sound button: turns all sound off or on, saves it and shows the soundOff overlay
/// while sound is off.
/// </summary>
public class SoundSettings : MonoBehaviour
{
    public GameObject soundOff;

    public void ToggleSound()
    {
        int on = SoundManager.soundOn == 1 ? 0 : 1;
        SoundManager.soundOn = on;
        SoundManager.musicOn = on;
        PlayerPrefs.SetInt("soundOn", on);
        PlayerPrefs.SetInt("musicOn", on);
        PlayerPrefs.Save();
        SoundManager.Instance.ApplySettings();
        if (on == 1)
        {
            SoundManager.Instance.menuMusic.Play();
            SoundManager.Instance.Play_ButtonClick();
        }
        soundOff.SetActive(on == 0);
    }
}
