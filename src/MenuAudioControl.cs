/*
 * Plays clips on this object's AudioSource. IsClickButton sets a flag that the next Update turns
 * into a single play of clip 0, so several calls within one frame play it once.
 */
using UnityEngine;

public class MenuAudioControl : MonoBehaviour {

    public AudioSource soundPlayer;
    private bool isClickButton;
    public AudioClip[] click = new AudioClip[5];


	// Use this for initialization
	void Start () {
        soundPlayer = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
	   if(isClickButton)
        {
            MyPlayAudio(0);
            isClickButton = false;
        }
	}

    public void MyPlayAudio(int i)
    {
        soundPlayer.clip = click[i];
        soundPlayer.Play();
    }

    public void IsClickButton()
    {
        isClickButton = true;
    }
}
