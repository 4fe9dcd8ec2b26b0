using UnityEngine;

public class OtherAudioControl : MonoBehaviour {
	
	public AudioSource soundPlayer;

	public AudioClip[] click = new AudioClip[5];

	// Use this for initialization
	void Awake () {
		
		soundPlayer = GetComponent<AudioSource>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void PlaySound (int i) {
		
		soundPlayer.clip = click[i];
		soundPlayer.Play();
		
	}
}
