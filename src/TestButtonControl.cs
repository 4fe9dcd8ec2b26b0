using UnityEngine;

public class TestButtonControl : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void TestButtonClick(){
		GameObject.Find ("Test_button_01").GetComponent<Rigidbody> ().useGravity = true;
	}
}
