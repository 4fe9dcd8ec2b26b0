/*
 * Shows the player's gold as sprite digits and keeps it in PlayerPrefs under "GoldMoney".
 * ChangeMoney and RefreshGold set targetMoney, and Update moves nowMoney toward it in truncated
 * 10% steps, redrawing through SetGoldNum. SetGoldNum splits the number into digits with CutNum
 * and rebuilds one child object per digit with SetNumPosition and SetNumObj. The U and D keys add
 * or remove 150.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GoldNumControl : MonoBehaviour {

    public GameObject clone;
    private Vector3 mid_pos;//中心位置

    private int[] goldNum;
    private int numLength;
    private GameObject[] numbers = new GameObject[5];//存放实例化的物件的GameObject
    public Sprite[] numSprites = new Sprite[11];//存放图片的Sprite
    private Vector3[] numPos = new Vector3[5];//存放位置

    private int nowMoney;
    private int targetMoney;

	// Use this for initialization
	void Awake () {
        goldNum = new int[6];
        mid_pos = new Vector3(0, 488, 0);
        // -1 marks a missing key, so the first run stores 1000 coins; ChangeMoney later keeps the
        // value within 0..99999.
        if(PlayerPrefs.GetInt("GoldMoney",-1)==-1)
        {
            //第一次进游戏
            PlayerPrefs.SetInt("GoldMoney", 1000);
        }
        targetMoney = PlayerPrefs.GetInt("GoldMoney");
        nowMoney = targetMoney;
        SetGoldNum(targetMoney);
	}
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetKeyDown(KeyCode.U))
        {
            ChangeMoney(150);
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            ChangeMoney(-150);
        }
        //下面是显示跳到指定目标数字的功能
        //正数
        if (targetMoney != nowMoney && targetMoney > nowMoney)
        {
            nowMoney = (int)Mathf.Lerp(nowMoney, targetMoney, 0.1f);
            // Steps are truncated to 10% of the gap, so 1000 toward 1150 shows 1015, then 1028.
            // Once the gap is under 10 a step adds less than 1 and truncates to no change (a gap
            // of 9 adds 0.9), so the value snaps to the target.
            if(targetMoney-nowMoney<10)
            {
                nowMoney = targetMoney;
            }
            SetGoldNum(nowMoney);
        }

        //负数
        if (targetMoney != nowMoney && targetMoney < nowMoney)
        {
            // Negating both ends lets the same truncating step count downward; 1150 toward 1000
            // shows 1135.
            nowMoney = -(int)Mathf.Lerp(-nowMoney, -targetMoney, 0.1f);
            if (nowMoney - targetMoney < 10)
            {
                nowMoney = targetMoney;
            }
            SetGoldNum(nowMoney);
        }
	}

    private void SetNumObj(int index,int spritenum)
    {
        if(spritenum==-1)
        {
            Destroy(numbers[index]);
            return;
        }
        if (numbers[index] != null)
        {
            Destroy(numbers[index]);
        }
        numbers[index] = Instantiate(clone, Vector3.zero, Quaternion.identity) as GameObject;
        numbers[index].transform.SetParent(transform);
        numbers[index].GetComponent<Image>().sprite = numSprites[spritenum];
        numbers[index].GetComponent<Image>().SetNativeSize();
        numbers[index].transform.localScale = Vector3.one;
        numbers[index].transform.localPosition = numPos[index];
    }
    public void SetNumPosition()
    {
        for(int i=0;i<numLength;i++)
        {
            // Digits are 22 apart starting at -10*(numLength-1), so three digits sit at x -20, 2
            // and 24, at height 488.
            numPos[i] = new Vector3(-10 * (numLength - 1) + 22 * i, mid_pos.y, 0);
            SetNumObj(i, goldNum[i]);
        }
        // Slots past the current length are cleared so a shorter number leaves no leftover digits.
        for(int i=numLength;i<5;i++)
        {
            SetNumObj(i, -1);
        }
    }
    private void CutNum(int money)
    {
        string temp = money.ToString();
        // goldNum has six entries while the display arrays have five; the 99999 cap in ChangeMoney
        // keeps the value to five digits.
        if(temp.Length<=6)
        {
            for (int i = 0; i < temp.Length; i++)
            {
                goldNum[i] = int.Parse(temp.Substring(i,1));
            }
        }
        
        numLength = temp.Length;
    }
    private void SetGoldNum(int gold)
    {
        CutNum(gold);
        SetNumPosition();
    }
    public void ChangeMoney(int value)
    {
        // A change that goes past a limit stores that limit instead of being ignored, so 99950 +
        // 150 stores 99999.
        if(targetMoney+value>99999)
        {
            PlayerPrefs.SetInt("GoldMoney", 99999);
            targetMoney = 99999;
            return;
        }
        if(targetMoney+value<0)
        {
            PlayerPrefs.SetInt("GoldMoney", 0);
            targetMoney = 0;
            return;
        }
        // Within range the stored value is incremented and read back as the new target, and Update
        // then animates the display toward it.
        PlayerPrefs.SetInt("GoldMoney", PlayerPrefs.GetInt("GoldMoney") + value);
        targetMoney = PlayerPrefs.GetInt("GoldMoney");
    }
    public void RefreshGold()
    {
        // This picks up a value written to "GoldMoney" elsewhere, and the display then counts to
        // it in Update.
        targetMoney = PlayerPrefs.GetInt("GoldMoney");
    }
}
