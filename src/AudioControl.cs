/*
 * Plays numbered clips from audioClick through one AudioSource. While IsPlay13(true) is in force,
 * it restarts clip 13 in every frame in which the source has fallen silent.
 */
using UnityEngine;

//音频提示脚本
public class AudioControl : MonoBehaviour {
	public AudioSource soundPlayer; //获取当前声源绑定的audioSource组建中的AudioSource对象
	public AudioClip[] audioClick = new AudioClip[20]; //获取点击音频对象

	private bool isPlay13; //标志动作系完成标识
	public bool isDisplayClick; //忽略122解释音频播放状态标识

	private void Awake(){
		this.soundPlayer = this.GetComponent<AudioSource> (); //获取当前声源绑定的audioSource组建中的AudioSource对象
	}
	
	private void Update(){
		// This runs every frame, so clip 13 repeats back to back, and any other clip started
		// meanwhile is followed by clip 13 once it ends.
		if (this.isPlay13 == true && this.soundPlayer.isPlaying == false) { //判断动作系音频是否正在播放中，动作系播放完毕后执行默认音播放
			PlaySound (13);
		}
	}
	
	private void LateUpdate(){
		if (Input.GetMouseButtonDown (0)) {
			// Any click while the source is busy, or while isDisplayClick is set, clears
			// isDisplayClick.
			if (this.soundPlayer.isPlaying == false && this.isDisplayClick == false) {
				
			} else {
				this.isDisplayClick = false;
				return;
			}
		}
	}

	//播放参数音频方法
	public void PlaySound(int i){
		this.soundPlayer.clip = this.audioClick[i];
		this.soundPlayer.Play ();
	}

	//动作系音频控制方法
	public void IsPlay13(bool i){
		this.isPlay13 = i;
	}

}
