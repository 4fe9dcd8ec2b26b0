/*
 * Closes the bonus panel. If PanelBonus reports it shown, the StopBodyTouch object returns to the
 * position it had when this script woke, and then ClosePanel runs.
 */
using UnityEngine;

/// <summary>
/// 点击关闭奖励按钮.
/// </summary>

public class BonusQuitButton : MonoBehaviour {
	public GameObject panelBonusObj; //画中画上的屏幕金币 该游戏物体用来获取屏幕金币游戏物体的脚本
	private PanelBonus panelControl;
	private GameObject stopBodyTouch; //Panda的触屏碰撞体游戏物体
	private Vector3 closeBoard; //Panda碰撞体关闭位置坐标

	private void Awake(){
		// Found by name, so an active object called StopBodyTouch must exist at wake. If it has
		// already been moved by then, the moved spot becomes the closed spot.
		this.stopBodyTouch = GameObject.Find ("StopBodyTouch");  //获取Panda的触屏碰撞体游戏物体
		this.closeBoard = this.stopBodyTouch.transform.localPosition;
	}

	// Use this for initialization
	private void Start () {
		this.panelControl = this.panelBonusObj.GetComponent<PanelBonus> (); //获取屏幕金币的奖励方法脚本
	}
	
	// Update is called once per frame
	private void Update () {
		
	}

	//点击关闭奖励按钮执行的方法
	public void MyClick(){
		if (this.panelControl.isPanelShow == true) {
			this.stopBodyTouch.transform.localPosition = this.closeBoard;
			this.panelControl.ClosePanel();
		}
		
	}
}
