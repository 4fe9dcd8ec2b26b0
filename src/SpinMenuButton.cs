/*
 * Opens the spin panel on click, but only while PanelSpin reports it hidden, first moving the
 * touch blocker to x 0, notifying SystemPorting and turning off recording.
 */
using UnityEngine;

public class SpinMenuButton : MonoBehaviour
{
    public GameObject panelSpinObj;
    PanelSpin panelControl;
    public GameObject stopBodyTouch;
    Vector3 openBoard;
    Vector3 closeBoard;

    private void Awake()
    {
        // The position found at Awake is kept as the closed spot; the open spot changes only x, to
        // 0.
        closeBoard = stopBodyTouch.transform.localPosition;
        openBoard = new Vector3(0, closeBoard.y, closeBoard.z);
    }
    // Start is called before the first frame update
    void Start()
    {
        panelControl = panelSpinObj.GetComponent<PanelSpin>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void MyClick()
    {
        Debug.Log("spin click");
        if (!panelControl.isPanelShow)
        {
            stopBodyTouch.transform.localPosition = openBoard;
            SystemPorting.notifyCanNotTalk();
            PandaControl.canStartRecord = false;
            panelControl.OpenPanel();
        }
    }
}
