/*
 * Forwards menu-button clicks to the MenuAudioControl found at wake on the object named
 * MenuClickAudio, replacing any Inspector value.
 */
using UnityEngine;

//点击菜单按钮功能脚本
public class ClickMenuButton : MonoBehaviour {
	public MenuAudioControl audioControl; //背景音乐控制脚本

	private void Awake(){
		this.audioControl = GameObject.Find ("MenuClickAudio").GetComponent<MenuAudioControl> ();
	}

	private void Update () {
		
	}

	//点击菜单按钮执行方法
	public void ClickButton(){
		this.audioControl.IsClickButton ();
	}
}
