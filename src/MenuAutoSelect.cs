using UnityEngine;
using UnityEngine.UI;

public class MenuAutoSelect : MonoBehaviour {

    public Button titleButton;

    // Use this for initialization
    void Awake () {
        titleButton = GetComponent<Button>();
        titleButton.Select();
    }
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void ReSetSelect()
    {
        titleButton.Select();
    }
}
