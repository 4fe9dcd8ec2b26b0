/*
 * Plays clips by index on one audio source and mutes or unmutes it together with a click sound
 * source, restoring the setting from PlayerPrefs at Start.
 */
using UnityEngine;

public class SuslikAudio : MonoBehaviour
{
    public AudioSource audioPlayer;
    public AudioClip[] suslikAudios = new AudioClip[5];
    public GameObject clickAudioObj;
    AudioSource clickAudioPlayer;
    // Start is called before the first frame update
    void Start()
    {
        clickAudioPlayer = clickAudioObj.GetComponent<AudioSource>();
        // 88 comes back only when the key is missing or holds 88, and then the setting becomes 1;
        // after that, 1 means sound on and anything else means off.
        if (PlayerPrefs.GetInt("Volume", 88) == 88)
        {
            PlayerPrefs.SetInt("Volume", 1);
        }
        if (PlayerPrefs.GetInt("Volume") == 1)
        {
            SetVolume(true);
        }
        else
        {
            SetVolume(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayAudio(int index)
    {
        if (audioPlayer.isPlaying)
        {
            audioPlayer.Stop();
        }
        audioPlayer.clip = suslikAudios[index];
        audioPlayer.Play();
    }

    public void SetVolume(bool isOpen)
    {
        if (isOpen)
        {
            audioPlayer.volume = 1.0F;
            clickAudioPlayer.volume = 1.0F;
        }
        else
        {
            audioPlayer.volume = 0.0F;
            clickAudioPlayer.volume = 0.0F;
        }
    }
}
