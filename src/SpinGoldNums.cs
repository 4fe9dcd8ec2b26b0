/*
 * Shows the wager as a row of digit sprites and animates the displayed value toward a target.
 * ChangeMoney sets the target within 100 to 10000. Update moves the shown value a tenth of the way
 * toward it each frame. SetGoldNum then splits that value into digits and rebuilds one sprite
 * object per digit at fixed positions.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpinGoldNums : MonoBehaviour
{
    public GameObject clone;
    GameObject[] numbers = new GameObject[5];
    Vector3 mid_pos;
    Vector3[] numPos = new Vector3[5];
    public Sprite[] numSprites = new Sprite[11];
    int[] goldNum;
    int numLength;
    int nowMoney;
    int targetMoney;
    public int wager = 100;
    void Awake()
    {
        goldNum = new int[6];
        mid_pos = new Vector3(0.0f, 350.0f, 0.0f);
        targetMoney = wager;
        nowMoney = targetMoney;
        SetGoldNum(targetMoney);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.U))
        {
            ChangeMoney(150);
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            ChangeMoney(-150);
        }
        if (targetMoney != nowMoney && targetMoney > nowMoney)
        {
            // Example: shown 100 and target 1000 give 190, then 271, and so on; once the gap falls
            // under 10 the value snaps to the target.
            nowMoney = (int)Mathf.Lerp(nowMoney, targetMoney, 0.1f);
            if (targetMoney - nowMoney < 10)
            {
                nowMoney = targetMoney;
            }
            SetGoldNum(nowMoney);
        }
        if (targetMoney != nowMoney && targetMoney < nowMoney)
        {
            // Negating both ends keeps the integer truncation moving toward the target when
            // counting down, e.g. 1000 toward 100 gives 910.
            nowMoney = -(int)Mathf.Lerp(-nowMoney, -targetMoney, 0.1f);
            if (nowMoney - targetMoney < 10)
            {
                nowMoney = targetMoney;
            }
            SetGoldNum(nowMoney);
        }
    }

    void SetNumObj(int index, int spritenum)
    {
        if (spritenum == -1)
        {
            Destroy(numbers[index]);
            return;
        }
        if (numbers[index] != null)
        {
            Destroy(numbers[index]);
        }
        numbers[index] = Instantiate(clone, Vector3.zero, Quaternion.identity) as GameObject;
        numbers[index].transform.SetParent(this.transform);
        numbers[index].GetComponent<Image>().sprite = numSprites[spritenum];
        numbers[index].GetComponent<Image>().SetNativeSize();
        numbers[index].transform.localScale = new Vector3(1, 1, 1);
        numbers[index].transform.localPosition = numPos[index];
    }

    public void SetNumPosition()
    {
        for (int i = 0; i < numLength; i++)
        {
            // Digits are 22 units apart starting at -10*(n-1); for three digits x is -20, 2 and
            // 24, all at y 350.
            numPos[i] = new Vector3(-10 * (numLength - 1) + 22 * i, mid_pos.y, 0);
            SetNumObj(i, goldNum[i]);
        }
        // Slots past the current digit count are cleared, so a shorter number leaves no stale
        // digits.
        for (int j = numLength; j < 5; j++)
        {
            SetNumObj(j, -1);
        }
    }

    void CutNum(int money)
    {
        string tMoney = money.ToString();
        if (tMoney.Length <= 6)
        {
            for (int i = 0; i < tMoney.Length; i++)
            {
                goldNum[i] = int.Parse(tMoney.Substring(i, 1));
            }
        }
        numLength = tMoney.Length;
    }

    void SetGoldNum(int gold)
    {
        CutNum(gold);
        SetNumPosition();
    }

    public void ChangeMoney(int value)
    {
        // Out-of-range requests clamp both target and wager to the bound, e.g. 9900 plus 150
        // becomes 10000.
        if(targetMoney + value > 10000)
        {
            targetMoney = 10000;
            wager = 10000;
            return;
        }
        if (targetMoney + value < 100)
        {
            targetMoney = 100;
            wager = 100;
            return;
        }
        wager = wager + value;
        targetMoney = wager;
    }
}
