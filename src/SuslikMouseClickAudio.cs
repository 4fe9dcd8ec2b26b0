using UnityEngine;

public class SuslikMouseClickAudio : MonoBehaviour
{
    public AudioSource audioPlayer;
    public AudioClip[] mouseClickAudio = new AudioClip[2];
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayHitAudio(bool isHit)
    {
        if (audioPlayer.isPlaying)
        {
            audioPlayer.Stop();
        }
        if (isHit)
        {
            audioPlayer.clip = mouseClickAudio[0];
            audioPlayer.Play();
        }
        else
        {
            audioPlayer.clip = mouseClickAudio[1];
            audioPlayer.Play();
        }
    }
}
