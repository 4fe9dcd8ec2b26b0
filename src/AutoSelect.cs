/*
 * Gives the assigned Selectable focus when the object wakes; ResetAutoSelect can be called again
 * to restore it.
 */
using UnityEngine;
using UnityEngine.UI;

//自动设置按钮焦点工具
public class AutoSelect : MonoBehaviour {
	public Selectable selectable; //要设置焦点的游戏物体
	
	// Use this for initialization
	private void Awake(){
		this.ResetAutoSelect ();
	}
	
	// Update is called once per frame
	private void Update(){
		
	}

	//更新自动设置焦点方法
	public void ResetAutoSelect(){
		this.selectable.Select ();
	}

}
