using UnityEngine;

public class SuslikRestartButton : MonoBehaviour {
	public GameObject panel;
	SuslikPanel myPanel;

	// Use this for initialization
	void Start () {
		myPanel = panel.GetComponent<SuslikPanel> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void myClick(){
		myPanel.ClosePanel ();
	}
}
