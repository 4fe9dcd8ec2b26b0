/*
 * Hides the object at wake by disabling its MeshRenderer; other components are left untouched.
 */
using UnityEngine;

//该脚本只是关闭游戏物体的网格渲染
public class DisenableScript : MonoBehaviour {
	
	private void Awake(){
		this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
	}

	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
