/*
 * Mutes or unmutes AudioSources by setting their volume to 0 or 1: the volumeObjs list through
 * SetVolumeOFF/ON, and musicObj alone through SetMusicOFF/ON. Start applies the stored "Volume"
 * preference to the list.
 */
using UnityEngine;

public class Level_SoundControl : MonoBehaviour {
    public GameObject[] volumeObjs;
    public GameObject musicObj;//Music的物件

    public AudioSource audioPlayer;

    private int volume;//声音开关开关，0是关，1是开


	// Use this for initialization
	void Start () {
       // A missing key reads as 0, so sounds start muted; any nonzero stored value counts as on.
       volume= PlayerPrefs.GetInt("Volume");
        if(volume==0)
        {
            SetVolumeOFF();
        }else
        {
            SetVolumeON();
        }
	}
	
	// Update is called once per frame
	void Update () {
	}


    public void SetVolumeOFF()//所有声音关闭的代码，包含所有游戏内拥有AudioSource的物件
    {
        foreach (GameObject volumeObj in volumeObjs)
        {
            // Each listed object needs an AudioSource, and audioPlayer is left pointing at the
            // last one handled.
            audioPlayer = volumeObj.GetComponent<AudioSource>();
            audioPlayer.volume = 0;
        }
    }
    public void SetVolumeON()//所有声音打开的代码，包含所有游戏内拥有AudioSource的物件
    {
        foreach (GameObject volumeObj in volumeObjs)
        {
            audioPlayer = volumeObj.GetComponent<AudioSource>();
            audioPlayer.volume = 1;
        }
    }
    public void SetMusicOFF()
    {
        audioPlayer = musicObj.GetComponent<AudioSource>();
        audioPlayer.volume = 0;
    }
    public void SetMusicON()
    {
        audioPlayer = musicObj.GetComponent<AudioSource>();
        audioPlayer.volume = 1;
    }
}
