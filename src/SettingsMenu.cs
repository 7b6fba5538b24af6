/*
 * Passes UI values on: volume to the mixer's "Volume" parameter, the index to the quality level.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SettingsMenu : MonoBehaviour
{
    public AudioMixer Audio;
    public void SetVolume(float volume)
    {
        Audio.SetFloat("Volume", volume);
    }
    public void Graphics(int QualityIndex)
    {
        QualitySettings.SetQualityLevel(QualityIndex);
    }
}
