/*
 * Sets app-wide options at wake: a 30 fps target, Music and Volume stored as 1 when missing, and
 * the current resolution in windowed mode.
 */
using UnityEngine;

//初始化设置方法
public class DataController : MonoBehaviour {
	
	private void Awake(){
		Application.targetFrameRate = 30;
		// 88 is only GetInt's fallback here, so a stored 88 is also overwritten.
		if (PlayerPrefs.GetInt ("Music", 88) == 88) {
			PlayerPrefs.SetInt ("Music", 1);
		}
		if (PlayerPrefs.GetInt ("Volume", 88) == 88) {
			PlayerPrefs.SetInt ("Volume", 1);
		}
		Screen.SetResolution (Screen.width, Screen.height, false);
	}
	
	private void Update () {

	}
	
}
