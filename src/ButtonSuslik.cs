/*
 * Button handler that loads the Level_Susliks scene and then calls SystemPorting.notifyCanNotTalk,
 * the counterpart of the notifyCanTalk call in BarControl.
 */
using UnityEngine;

//点击松鼠游戏按钮执行方法脚本（在游戏选择菜单里声音按钮内）
public class ButtonSuslik : MonoBehaviour {
	
	// Use this for initialization
	private void Start () {
		
	}
	
	// Update is called once per frame
	private void Update () {
		
	}
	
	//点击地鼠场景按钮执行关闭精灵SDK解释音方法
	public void myClick(){
		Application.LoadLevel ("Level_Susliks"); //读取松鼠游戏场景
		SystemPorting.notifyCanNotTalk (); //调用精灵SDK关闭解释音
	}
}
