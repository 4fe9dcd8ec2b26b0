/*
 * Routes a click by this GameObject's name, read in Awake, to SystemPorting calls, and the play
 * button also loads the Panda_Level scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class NormalButton : MonoBehaviour {

    public Button button;
    private string buttonName;

    // Use this for initialization
    void Awake()
    {
        button = GetComponent<Button>();
        buttonName = name;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ClickButton()
    {
        // Names must match these literals exactly; any other name skips straight to the reselect
        // below.
        switch (buttonName)
        {
            case "Button_menu_play":
                SystemPorting.openInAd();
                Application.LoadLevel("Panda_Level");
                break;
            case "Button_menu_more":
                SystemPorting.openMore();
                break;
            case "Button_menu_share":
                SystemPorting.openShare();
                break;
            case "Button_menu_goodjob":
                SystemPorting.openGood();
                break;
            default:
                break;
        }
        // Every click, matched or not, returns selection to the object tagged Title.
        GameObject.FindGameObjectWithTag("Title").GetComponent<MenuAutoSelect>().ReSetSelect();
    }
}
