using UnityEngine;

public class SpinButton : MonoBehaviour
{
    public GameObject turntable;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void MyClick()
    {
        turntable.GetComponent<TurntableControl>().ClickTable();
    }
}
