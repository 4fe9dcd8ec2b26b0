/*
 * Drives the watch-video button. The bonus icon and image show only once a video is reported
 * ready. Clicking closes the panel through BonusQuitButton and calls SystemPorting.openVideoAd,
 * and addGold credits 200 coins.
 */
using UnityEngine;

//奖励界面功能脚本
public class BonusYes : MonoBehaviour {
	public GameObject gold; //金币游戏物体
	private GoldNumControl goldControl; //金币脚本
	public GameObject buttonQuit; //奖励界面的X按钮
	public GameObject image;
	public GameObject bonus; //奖励界面图标

	/// <summary>
	/// Static, so readiness reported once holds for every instance and later scene. ButtonGold
	/// reads it too.
	/// </summary>
	public static bool isVideoReady = false; //本地素材是否载入标识

	void Start () {
		goldControl = gold.GetComponent<GoldNumControl>();

		if (BonusYes.isVideoReady) {
			this.bonus.SetActive (true);
			this.image.SetActive (true);
		} else {
			this.bonus.SetActive (false);
			this.image.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update () {
		
	}

	//奖励界面按钮功能方法
	public void myClick(){
		this.buttonQuit.GetComponent<BonusQuitButton>().MyClick(); //点击执行X按钮方法,用来关闭界面
		SystemPorting.openVideoAd (); //调用精灵SDK播放媒体素材
	}

	//精灵SDK素材是否加载结果回调方法
	public void notifyVideoReady(string param){
		// The string parameter is ignored here and in addGold.
		isVideoReady = true;
		this.bonus.SetActive (true);
		this.image.SetActive (true);
	}

	//设置金币动态效果方法
	public void addGold(string param){
		this.goldControl.ChangeMoney (200);
	}
}
