/*
 * Once at wake, rescales the local positions of the listed buttons by the ratio of the 360×640
 * design size to the actual screen size.
 */
using UnityEngine;

/// <summary>
/// 放置于最顶层的脚本，根据设计分辨率自动将所有功能按钮居中.
/// </summary>

public class AutoSetButtonInScreen : MonoBehaviour {
	private int screenW = 360; //设计时使用的屏幕宽度
	private int screenH = 640; //设计时使用的屏幕高度
	private float widthChange = 1; //屏幕宽度[可变]
	private float heightChange = 1; //屏幕高度[可变]
	public GameObject[] buttons = new GameObject[9]; //所有功能按钮

	// Use this for initialization
	private void Awake() {
		// The step is skipped only when both sizes match. Example: on a 720×1280 screen both
		// ratios are 0.5, so a button at (100, 200) moves to (50, 100) and keeps its z.
		if (this.screenH != Screen.height || this.screenW != Screen.width) { //判断设计精度与唯一精度是否不同
			this.widthChange = (float)this.screenW / (float)Screen.width;
			this.heightChange = (float)this.screenH / (float)Screen.height;
			this.ChangeButtonPos (this.widthChange, this.heightChange); //更新按钮位置
		}
	}
	
	// Update is called once per frame
	private void Update() {
		
	}

	//更新按钮位置方法
	private void ChangeButtonPos(float width, float height){
		Vector3 newPos = Vector3.zero;
		foreach (GameObject go in buttons) {
			newPos = go.transform.localPosition;
			newPos = new Vector3 (newPos.x * width, newPos.y * height, newPos.z);
			go.transform.localPosition = newPos;
		}
	}

}
