/*
 * Opens the bonus panel from the on-screen gold button, only when BonusYes.isVideoReady is true
 * and the panel is hidden. Like BonusButton, it first slides the Panda's touch-blocking collider
 * to x = 0.
 */
using UnityEngine;

//点击屏幕金币按钮打开罐子功能
public class ButtonGold : MonoBehaviour {
	public GameObject panelBonusObj; //画中画上的屏幕金币 该游戏物体用来获取屏幕金币游戏物体的脚本
	private PanelBonus panelControl;
	public GameObject stopBodyTouch; //Panda的触屏碰撞体游戏物体
	private Vector3 openBoard; //Panda碰撞体打开位置坐标
	private Vector3 closeBoard; //Panda碰撞体关闭位置坐标

	private void Awake(){
		// Replaces any Inspector value with the active object named StopBodyTouch.
		this.stopBodyTouch = GameObject.Find ("StopBodyTouch"); //获取Panda的触屏碰撞体游戏物体
		this.closeBoard = this.stopBodyTouch.transform.localPosition;
		this.openBoard = new Vector3 (0,this.closeBoard.y,this.closeBoard.z);
	}
	
	// Use this for initialization
	private void Start () {
		this.panelControl = this.panelBonusObj.GetComponent<PanelBonus> (); //获取屏幕金币的奖励方法脚本
	}
	
	// Update is called once per frame
	private void Update () {
		
	}

	//点击屏幕金币打开罐子执行方法
	public void MyClick(){
		Debug.Log ("buttongold click");
		if (BonusYes.isVideoReady == true && this.panelControl.isPanelShow == false) {
			this.stopBodyTouch.transform.localPosition = this.openBoard;
			this.panelControl.OpenPanel ();
		}
	}
}
