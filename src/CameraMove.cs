/*
 * Keyboard camera control. W/S move the main camera forward/back, or up/down with Left Shift. A/D
 * turn it about y and Q/E about x, one degree per frame. P resets this object's transform. The
 * else-if chain runs only one movement per frame, in the order W, S, A, D, Q, E.
 */
using UnityEngine;

//便于开发中对Unity的试玩场景摄像机缩放、移动位置视角的反应的脚本
public class CameraMove : MonoBehaviour {
	public Camera myCamera; //主摄像机
	public float speed; //移动镜头速度
	private Vector3 startPos; //游戏物体初始位置坐标

	private void Awake(){
		this.startPos = this.gameObject.transform.position; //储存子游戏物体最初的位置坐标
	}

	// Use this for initialization
	private void Start () {
		// Replaces any Inspector camera with Camera.main.
		this.myCamera = Camera.main; //获取当前场景正在渲染的摄像机
	}
	
	// Update is called once per frame
	private void Update () {
		// A non-positive speed becomes 0.1. Speed is units per frame, not per second, so movement
		// varies with frame rate.
		if (speed <= 0f) {
			speed = 0.1f;
		}
		if (Input.GetKey (KeyCode.W)) {
			if (Input.GetKey (KeyCode.LeftShift)) {
				this.myCamera.transform.Translate (Vector3.up * speed);
			} else {
				this.myCamera.transform.Translate (Vector3.forward * speed);
			}

		} else if (Input.GetKey (KeyCode.S)) {
			if (Input.GetKey (KeyCode.LeftShift)) {
				this.myCamera.transform.Translate (Vector3.down * speed);
			} else {
				this.myCamera.transform.Translate (Vector3.back * speed);
			}

		} else if (Input.GetKey (KeyCode.A)) {
			this.myCamera.transform.Rotate (Vector3.down);
		} else if (Input.GetKey (KeyCode.D)) {
			this.myCamera.transform.Rotate (Vector3.up);
		}else if(Input.GetKey (KeyCode.Q)){
			this.myCamera.transform.Rotate (Vector3.right);
		}
		else if(Input.GetKey (KeyCode.E)){
			this.myCamera.transform.Rotate (Vector3.left);
		}
		// P acts on this object's transform, not on myCamera, using the position saved in Awake. A
		// zero angle gives the identity rotation.
		if(Input.GetKey(KeyCode.P)){ //恢复初始化坐标
			this.transform.position = startPos;
			this.transform.rotation= Quaternion.AngleAxis(0f,Vector3.zero);
		}
	}
}
