/*
 * Shows a red dot prefab beside this object according to the MoreGames preference. Awake always
 * sets the flag to 1, so the dot appears at start. TestChangeDot sets it to 0, and DotShow then
 * destroys the dot.
 */
using UnityEngine;

//游戏开始界面生成小红点，给精灵SDK确认更多

public class DotControl : MonoBehaviour {
	public GameObject dot; //红点预设
	private GameObject cloneDot; //实例化红点
	private Vector3 dotPos; //红点坐标位置

	private void Awake(){
		this.dotPos = new Vector3 (126,-156f,0);
		PlayerPrefs.SetInt ("MoreGames", 1);
		this.DotShow();
	}
	
	// Update is called once per frame
	private void Update () {
	
	}

	private void DotShow(){ //根据是否具备小红点显示功能生成小红点
		// The dot is created under this object's parent at (126, -156). If the flag is 1 but a dot
		// already exists, the else branch runs and destroys it.
		if (PlayerPrefs.GetInt ("MoreGames") == 1&&this.cloneDot==null) {
			this.cloneDot = Instantiate (this.dot, this.dotPos, Quaternion.identity) as GameObject;
			this.cloneDot.transform.SetParent (this.transform.parent);
			this.cloneDot.transform.localScale = Vector3.one;
			this.cloneDot.transform.localPosition = this.dotPos;
		} else if(this.cloneDot!=null) {
			Destroy (this.cloneDot);
		}
	}

	private void SetMoreGamesData(bool isShow){ //设置小红点显示或隐藏
		if (isShow) {
			PlayerPrefs.SetInt ("MoreGames", 1);
		} else {
			PlayerPrefs.SetInt ("MoreGames", 0);
		}
		this.DotShow ();
	}

	public void TestChangeDot(){
		// Does nothing once the flag is already 0.
		if (PlayerPrefs.GetInt ("MoreGames") == 1) {
			PlayerPrefs.SetInt ("MoreGames", 0);
			this.DotShow ();
		}
	}
}
