using UnityEngine;

public class WhenNoMoney : MonoBehaviour
{
    public GameObject bonusObj;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void WhenNeedMoney()
    {
        bonusObj.GetComponent<BonusButton>().MyClick();
    }
}
