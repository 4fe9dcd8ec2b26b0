/*
 * Button handler that loads the Panda_Level scene when clicked.
 */
using UnityEngine;

//该脚本在 幸运转盘功能时有返回bar的按钮
public class ButtonBackToPanda : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//点击有返回时执行方法
	public void myClick(){
		Application.LoadLevel ("Panda_Level"); //返回精灵场景
	}
}
