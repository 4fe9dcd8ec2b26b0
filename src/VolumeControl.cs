/*
 * Sets the AudioSource on each listed object to volume 0 or 1, and applies the saved Volume
 * setting at Awake, where an unset key counts as on.
 */
using UnityEngine;

public class VolumeControl : MonoBehaviour
{
    public AudioSource audioPlayer;
    public GameObject[] audioObjs;
    // Start is called before the first frame update
    void Awake()
    {
        if (PlayerPrefs.GetInt("Volume", 1) == 0)
        {
            SetVolumeOFF();
        }
        else
        {
            SetVolumeON();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetVolumeOFF()
    {
        foreach(var item in audioObjs)
        {
            // audioPlayer ends up holding the last object's source; an empty array changes
            // nothing.
            audioPlayer = item.GetComponent<AudioSource>();
            audioPlayer.volume = 0f;
        }
    }

    public void SetVolumeON()
    {
        foreach (var item in audioObjs)
        {
            audioPlayer = item.GetComponent<AudioSource>();
            audioPlayer.volume = 1f;
        }
    }
}
