/*
 * Makes the UI element it sits on ignore raycasts: returning false for every point lets clicks
 * pass through.
 */
using UnityEngine;

//让UI元素不接收射线检测的脚本
public class DUIRayIgnore : MonoBehaviour, ICanvasRaycastFilter {

	//射线检测位置始终无效
	public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera){
		return false;
	}
}
