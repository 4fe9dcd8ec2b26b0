using UnityEngine;

public class SpinButtonAdd : MonoBehaviour
{
    public GameObject spinGold;
    SpinGoldNums goldNum;
    // Start is called before the first frame update
    void Start()
    {
        goldNum = spinGold.GetComponent<SpinGoldNums>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void myClick()
    {
        goldNum.ChangeMoney(100);
    }
}
