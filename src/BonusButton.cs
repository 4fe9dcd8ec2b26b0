/*
 * Opens the bonus panel on click. If a video is ready (BonusYes.isVideoReady) and PanelBonus
 * reports the panel hidden, it slides the Panda's touch-blocking collider to x = 0 and then calls
 * OpenPanel.
 */
using UnityEngine;

//点击金币按钮打开关闭奖励方法  脚本在游戏画中画内有点击金币按钮调用
public class BonusButton : MonoBehaviour {

	public GameObject panelBonusObj; //屏幕金币 控制奖励脚本
	private PanelBonus panelControl;
	public GameObject stopBodyTouch; //Panda的触屏碰撞体
	private Vector3 openBoard; //Panda碰撞体的打开位置坐标
	private Vector3 closeBoard;//Panda碰撞体的关闭位置坐标

	private void Awake(){
		// The collider's position at wake is kept as the closed spot. The open spot differs only
		// in x, which is set to 0; BonusQuitButton moves it back.
		this.closeBoard = this.stopBodyTouch.transform.localPosition;
		this.openBoard = new Vector3 (0,this.closeBoard.y,this.closeBoard.z);
	}

	// Use this for initialization
	private void Start () {
		this.panelControl = this.panelBonusObj.GetComponent<PanelBonus> (); //获取屏幕金币的奖励脚本
	}
	
	// Update is called once per frame
	private void Update () {
		
	}

	//点击金笔按钮执行方法
	public void MyClick(){
		Debug.Log ("spin click");
		if (BonusYes.isVideoReady == true && this.panelControl.isPanelShow == false) {
			this.stopBodyTouch.transform.localPosition = this.openBoard;
			this.panelControl.OpenPanel ();
		}

	}
   
}
