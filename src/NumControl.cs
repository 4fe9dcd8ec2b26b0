/*
 * Runs a stamina meter capped at 120 and stored in PlayerPrefs under "Power", with "Time" holding
 * the last update stamp and "UnuseMinute" a pending minute count. Awake seeds any missing keys and
 * the layout, and Start loads them and starts the bar at zero. The first Update adds power for
 * time spent away, and a new day also grants 200 gold through GoldNumControl. After that, every 10
 * seconds of play adds a point, the stored power enables buttons and shows a pointing hand below
 * 30, and the bar eases from nowPower to finallyPower.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class NumControl : MonoBehaviour {

    //量表控制数据
    public GameObject bar_Bg;
    public GameObject bar_Front;
    /// <summary>
    /// Fill fraction from 0 to 1, computed from nowPower by SetBarLong.
    /// </summary>
    private float barLong;//显示长度
    private DateTime nowTime;//现在登入时间
    private DateTime lastNowTime;
    /// <summary>
    /// True only until the first Update has done the away-time check.
    /// </summary>
    private bool isContinue;
    /// <summary>
    /// Seconds collected toward the next +1 power tick.
    /// </summary>
    private float runTime;
    /// <summary>
    /// The value the bar currently shows, eased each frame toward finallyPower.
    /// </summary>
    public int nowPower;//现在的体力
    /// <summary>
    /// The stored power the bar is moving toward.
    /// </summary>
    public int finallyPower;//最终的体力

    //数字显示,吃完遊戲區用的數字管理
    public GameObject clone;
    /// <summary>
    /// Seven digit slots, positioned by SetNumPosition around the bar background.
    /// </summary>
    private GameObject[] numbers = new GameObject[7];//存放实例化的物件的GameObject
    public Sprite[] numSprites = new Sprite[11];//存放图片的Sprite
    private Vector3[] numPos = new Vector3[7];//存放位置
    public GameObject image_Bar_Bg;
    private Vector3 bar_mid_pos;//中心位置
    int greenNumber1 = 1, greenNumber2 = 2,greenNumber3;

    //按鈕管理
    public GameObject[] allButtons;

    //指头提示
    public GameObject eatButton;//要点击的按钮
    /// <summary>
    /// Prevents a second hand from being created while one is already shown.
    /// </summary>
    private bool isHandInScreen;//指头是否出现
    public GameObject handClone;//指头的预制体
    private GameObject hand;//存储实例化的指头
    /// <summary>
    /// Set in Awake to 28 units right of eatButton's local position.
    /// </summary>
    private Vector3 handPos;//存储指头位置

    //GOLD 管理
    public GameObject goldNumObj;

    //按鈕消失圖
    public Sprite[] disableButton = new Sprite[5];

    // Use this for initialization
    void Awake()
    {
        // 888 marks a missing key, so a first run stores full power of 120; Start sets nowPower in
        // either case.
        if (PlayerPrefs.GetInt("Power", 888) == 888)
        {
            Debug.Log("power is null");
            PlayerPrefs.SetInt("Power", 120);
        }
        else
        {
            nowPower = PlayerPrefs.GetInt("Power");
        }
        // Start parses this string, so it must exist first; Awake runs before Start, which is why
        // the stamp is seeded here.
        if (string.IsNullOrEmpty(PlayerPrefs.GetString("Time")))
        {
            Debug.Log("time is null");
            SetPreTime();
        }
        // 88 marks a missing pending-minute count.
        if (PlayerPrefs.GetInt("UnuseMinute", 88) == 88)
        {
            Debug.Log("min is null");
            PlayerPrefs.SetInt("UnuseMinute", 0);
        }
        bar_mid_pos = image_Bar_Bg.transform.localPosition;
        SetNumPosition();
        handPos = new Vector3(eatButton.transform.localPosition.x + 28, eatButton.transform.localPosition.y, eatButton.transform.localPosition.z);
    }
    void Start()
    {
        isContinue = true;
        // DateTime.Parse reads the string in the current culture's format, the same one SetPreTime
        // writes with ToString.
        lastNowTime = DateTime.Parse(PlayerPrefs.GetString("Time"));
        runTime = 0;
        barLong = 0;
        // Showing 0 while finallyPower holds the stored power makes the bar fill up from empty on
        // load.
        nowPower = 0;
        finallyPower = PlayerPrefs.GetInt("Power");
    }

    // Update is called once per frame
    void Update()
    {
        //判斷是否為大於1分鐘,判斷是否又重新啟動遊戲
        if (isContinue)
        {
            //當前分鐘的總數
            int minTarget = DateTime.Now.Hour * 60 + DateTime.Now.Minute;
            // Minutes since midnight for now and for the stored stamp, used only when the date has
            // not moved on.
            int minNow = lastNowTime.Hour*60+lastNowTime.Minute;

            Debug.Log("came in continue!");
            Debug.Log(lastNowTime);
            // Year, month and day are compared separately, so a stored 31 Jan against a current 1
            // Feb passes through the month test. The 120 is cut to full power by the cap.
            if (lastNowTime.Year < DateTime.Now.Year || lastNowTime.Month < DateTime.Now.Month || lastNowTime.Day < DateTime.Now.Day)
            {
                Debug.Log("came in >=Daychange!");
                SetPrePower(60 * 2);
                goldNumObj.GetComponent<GoldNumControl>().ChangeMoney(200);
                isContinue = false;
            }
            else if (minNow < minTarget&& isContinue)
            {
                Debug.Log("came in Minchange!");
                // Each elapsed minute gives 10 power, so stored 10:00 against now 10:07 gives 70.
                // The current minute count modulo 10 (607 % 10 = 7) is stored as "UnuseMinute".
                int changeTime = (minTarget - minNow)*10;
                int unuseTime = minTarget % 10;
                PlayerPrefs.SetInt("UnuseMinute", unuseTime);
                SetPrePower(changeTime);
                isContinue = false;
            }
            isContinue = false;//不管如何，检查过后就改成false不再检查
        }

        //遊戲中判斷分鐘數
        if (PlayerPrefs.GetInt("UnuseMinute") != 0)
        {
            // Pending minutes become seconds of run time and are cleared. Seven minutes add 420
            // seconds, which passes the 10-second check once, giving a single +1 before runTime is
            // reset to 0.
            runTime += PlayerPrefs.GetInt("UnuseMinute") * 60;
            PlayerPrefs.SetInt("UnuseMinute", 0);
        }
        runTime += Time.deltaTime;
        // Each 10 seconds of play adds one point, capped at 120, and refreshes the stored stamp.
        if (runTime >= 10.0f)
        {
            SetPrePower(1);
            SetPreTime();
            runTime = 0f;
        }

        //當體力不足時做回應
        if (PlayerPrefs.GetInt("Power") < 30)
        {
            // Buttons unlock by stored power: below 3 none, 3 to 6 button 0, 7 to 9 buttons 0 and
            // 1, 10 to 29 buttons 0 to 3, and 30 or more all five. allButtons needs at least five
            // entries, and this is reapplied every frame.
            allButtons[4].GetComponent<Button>().interactable = false;
            if (PlayerPrefs.GetInt("Power") < 10)
            {
                allButtons[3].GetComponent<Button>().interactable = false;
                allButtons[2].GetComponent<Button>().interactable = false;
                if (PlayerPrefs.GetInt("Power") < 7)
                {
                    allButtons[1].GetComponent<Button>().interactable = false;
                    if(PlayerPrefs.GetInt("Power") < 3)
                    {
                        allButtons[0].GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        allButtons[0].GetComponent<Button>().interactable = true;
                    }
                }
                else
                {
                    for (int i = 0; i <= 1; i++)
                    {
                        allButtons[i].GetComponent<Button>().interactable = true;
                    }
                }
            }
            else
            {
                for (int i = 0; i <= 3; i++)
                {
                    allButtons[i].GetComponent<Button>().interactable = true;
                }
            }
        }
        else
        {
            for (int i = 0; i <= 4; i++)
            {
                allButtons[i].GetComponent<Button>().interactable = true;
            }
        }

        //用手指指向吃按鈕
        if (PlayerPrefs.GetInt("Power")<30)
        {
            // The hand appears once when power drops below 30 and is removed once it reaches 30;
            // isHandInScreen limits this to one call per change.
            if(!isHandInScreen)
                SetNoPowerHands(true);
        }
        else
        {
            if(isHandInScreen)
                SetNoPowerHands(false);
        }

        //下面是显示跳到指定目标长度的功能(改成X轴)
        //正数
        if (finallyPower != nowPower && finallyPower > nowPower)
        {
            // Each frame eases 20%, adds a 30% step once the gap is under 10, and snaps when the
            // gap is under 4, where both truncated steps round to nothing (a gap of 3 gives 0.6
            // and 0.9). Going from 111 to 120 shows 114, then 116, then 120.
            nowPower = (int)Mathf.Lerp(nowPower, finallyPower, 0.2f);
            if (finallyPower - nowPower < 10)
            {
                nowPower = (int)Mathf.Lerp(nowPower, finallyPower, 0.3f);
                if (finallyPower - nowPower < 4)
                {
                    nowPower = finallyPower;
                }
            }
            SetBarLong();
        }

        //负数
        if (finallyPower != nowPower && finallyPower < nowPower)
        {
            // This mirrors the upward case for falling power by negating both ends around the
            // truncating cast.
            nowPower = -(int)Mathf.Lerp(-nowPower, -finallyPower, 0.2f);
            if (nowPower - finallyPower < 10)
            {
                nowPower = -(int)Mathf.Lerp(-nowPower, -finallyPower, 0.3f);
                if (nowPower - finallyPower < 4)
                {
                    nowPower = finallyPower;
                }
            }
            SetBarLong();
        }
    }


    /// <summary>
    /// 改變狀態的function
    /// </summary>
    public void SetPrePower(int changePower)//复活后要改变或是因为咬了苹果要改变
    {
        // The bar restarts from the previously stored value, so a running animation jumps there
        // before easing to the new value.
        nowPower = PlayerPrefs.GetInt("Power");
        int thisPower = PlayerPrefs.GetInt("Power") + changePower;
        // The result stays within 0 to 120, so 100 plus 60 stores 120.
        if(thisPower>= 120)
        {
            thisPower = 120;
        }
        if(thisPower<=0)
        {
            thisPower = 0;
        }

        PlayerPrefs.SetInt("Power", thisPower);
        finallyPower = thisPower;
        // Any change refreshes the stamp, and lastNowTime is updated to match.
        SetPreTime();
        lastNowTime = DateTime.Parse(PlayerPrefs.GetString("Time"));
    }
    public void SetPreTime()//扣分或是时间轴进行时要改变
    {
        // Written in the current culture's default format and read back with DateTime.Parse.
        string tempTime = System.DateTime.Now.ToString();
        PlayerPrefs.SetString("Time", tempTime);
    }
    public void SetBarLong()
    {
        // The fraction of the 120 cap, clamped to 0 to 1; 60 power fills half the bar.
        barLong = (float)nowPower / 120;
        if (barLong>=1.0f)
        {
            barLong = 1.0f;
        }
        if (barLong<=0.0f)
        {
            barLong = 0;
        }
        bar_Front.GetComponent<Image>().fillAmount = barLong;
    }
    public bool LosePower(int lose)
    {
        // Returns false and stores nothing when the cost exceeds the stored power: 5 with a cost
        // of 7 fails, and 10 with a cost of 7 stores 3. Unlike SetPrePower, it leaves "Time"
        // unchanged.
        nowPower = PlayerPrefs.GetInt("Power");
        int thisPower = PlayerPrefs.GetInt("Power") - lose;
        if (thisPower >= 120)
        {
            thisPower = 120;
        }
        if (thisPower < 0)
        {
            return false;
        }

        PlayerPrefs.SetInt("Power", thisPower);
        finallyPower = thisPower;
        return true;
    }
    //設定显示图片的function

    public void SetNumPosition()
    {
        // Slots mirror each other around the bar centre at 25, 45 and 65 units on each side, with
        // slot 3 on the centre.
        numPos[0] = new Vector3(bar_mid_pos.x - 65, bar_mid_pos.y, bar_mid_pos.z);
        numPos[1] = new Vector3(bar_mid_pos.x - 45, bar_mid_pos.y, bar_mid_pos.z);
        numPos[2] = new Vector3(bar_mid_pos.x - 25, bar_mid_pos.y, bar_mid_pos.z);
        numPos[3] = bar_mid_pos;
        numPos[4] = new Vector3(bar_mid_pos.x + 25, bar_mid_pos.y, bar_mid_pos.z);
        numPos[5] = new Vector3(bar_mid_pos.x + 45, bar_mid_pos.y, bar_mid_pos.z);
        numPos[6] = new Vector3(bar_mid_pos.x + 65, bar_mid_pos.y, bar_mid_pos.z);
    }
    public void FirstSetNumPic()
    {
        // Places sprite indices 1, 2, 0 on each side of sprite 10 in the middle slot.
        SetNumObj(0, 1);
        SetNumObj(1, 2);
        SetNumObj(2, 0);
        SetNumObj(3, 10);
        SetNumObj(4, 1);
        SetNumObj(5, 2);
        SetNumObj(6, 0);
    }
    private void SetNumObj(int index, int spritenum)
    {
        // Each call replaces the slot's object; spritenum must be a valid index into numSprites.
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
    public void ChangeNumPic(int n1, int n2, int n3)
    {
        // Leading zeros are dropped: the hundreds slot is removed when n1 is 0, and the tens slot
        // when n2 is 0 unless n1 is 1. So 105 keeps its middle zero while 5 shows one digit; the
        // units slot is always drawn.
        if(n1!=0)
        {
            SetNumObj(0, n1);
        }else
        {
            Destroy(numbers[0]);
        }

        if(n2!=0)
        {
            SetNumObj(1, n2);
        }
        else
        {
            if(n1==1)
            {
                SetNumObj(1, n2);
            }else
                Destroy(numbers[1]);
        }

        SetNumObj(2, n3);
    }
    private void PowerNumToDigits(int i)
    {
        if(i>=120)
        {
            i = 120;
        }
        if(i<=0)
        {
            i = 0;
        }
        greenNumber1 = i / 100;
        greenNumber2 = (i % 100) / 10;
        greenNumber3 = i % 10;
    }

    /// <summary>
    /// 以下function为指头
    /// </summary>
    /// <param name="isnopower"></param>
    private void SetNoPowerHands(bool isnopower)
    {
        // The hand is parented under this object at handPos; passing false destroys it and clears
        // the flag.
        if (isnopower&&!isHandInScreen)
        {
            isHandInScreen = true;
            hand = Instantiate(handClone, Vector3.zero, Quaternion.identity) as GameObject;
            hand.transform.SetParent(transform);
            hand.transform.localScale = Vector3.one;
            hand.transform.localPosition = handPos;
        }
        if(!isnopower)
        {
            isHandInScreen = false;
            Destroy(hand);
        }
        
    }
}
