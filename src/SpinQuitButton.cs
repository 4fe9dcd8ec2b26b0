/*
 * Closes the spin panel on click, but only when it is fully shown and the turntable is not
 * turning, and puts the touch blocker back at its stored position.
 */
using UnityEngine;

public class SpinQuitButton : MonoBehaviour
{
    public GameObject panelSpinObj;
    PanelSpin panelControl;
    GameObject stopBodyTouch;
    Vector3 closeBoard;
    public GameObject turntableObj;
    TurntableControl turntable;

    private void Awake()
    {
        // The blocker is found by name, and its position at Awake is taken as the closed spot.
        stopBodyTouch = GameObject.Find("StopBodyTouch");
        closeBoard = stopBodyTouch.transform.localPosition;
        turntable = turntableObj.GetComponent<TurntableControl>();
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
        if (panelControl.isPanelShow && !turntable.isTurning)
        {
            stopBodyTouch.transform.localPosition = closeBoard;
            panelControl.ClosePanel();
        }
    }
}
