/*
 * Shows a score as sprite digits centred at x 80, counting toward targetScore in truncated 10%
 * steps each frame. ChangeScore moves the target within 0..99999 without saving it, RefreshScore
 * loads it from "HighestScore" and AllReStart sends it back to 0. Each redraw splits the number
 * with CutNum and rebuilds up to five digit objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighestNum : MonoBehaviour {

    public GameObject clone;
    private Vector3 mid_pos;//最总位移的位置
    private int numLength;//数字长度

    private Vector3 best_mid_pos;

    private int nowScore;//目前的分数
    private int targetScore;//最终目标分数


    private GameObject[] thisNums = new GameObject[5];//存放实例化的物件的GameObject
    public Sprite[] numSprites = new Sprite[11];//存放图片的Sprite
    private Vector3[] thisNumPos = new Vector3[5];//存放位置
    private int[] scoreNum=new int[5];//存放分割后的数字

    // Use this for initialization
    void Start () {
        mid_pos = new Vector3(80, -6, 0);
        // Draws a single 0 at start; targetScore also begins at 0, so nothing animates until the
        // target changes.
        SetNum(0);
	}
	
	// Update is called once per frame
	void Update () {
        //下面是显示跳到指定目标数字的功能
        //正数
        if (targetScore != nowScore && targetScore > nowScore)
        {
            nowScore = (int)Mathf.Lerp(nowScore, targetScore, 0.1f);
            // 0 toward 500 shows 50, then 95; below a gap of 10 a truncated step would make no
            // progress, so the score snaps.
            if (targetScore - nowScore < 10)
            {
                nowScore = targetScore;
            }
            SetNum(nowScore);
        }

        //负数
        if (targetScore != nowScore && targetScore < nowScore)
        {
            // Negating around the cast lets the same truncating step count down toward a lower
            // target.
            nowScore = -(int)Mathf.Lerp(-nowScore, -targetScore, 0.1f);
            if (nowScore - targetScore < 10)
            {
                nowScore = targetScore;
            }
            SetNum(nowScore);
        }
	}

    private void SetNumObj(int index, int spritenum)
    {
        if (spritenum == -1)
        {
            Destroy(thisNums[index]);
            return;
        }
        if (thisNums[index] != null)
        {
            Destroy(thisNums[index]);
        }
        thisNums[index] = Instantiate(clone, Vector3.zero, Quaternion.identity) as GameObject;
        thisNums[index].transform.SetParent(transform);
        thisNums[index].GetComponent<Image>().sprite = numSprites[spritenum];
        thisNums[index].GetComponent<Image>().SetNativeSize();
        thisNums[index].transform.localScale = Vector3.one;
        thisNums[index].transform.localPosition = thisNumPos[index];
    }
    public void SetNumPosition()
    {
        for (int i = 0; i < numLength; i++)
        {
            // Digits are 24 apart and centred on x 80: three digits sit at 56, 80 and 104, and a
            // single digit at 80.
            thisNumPos[i] = new Vector3(80-12 * (numLength - 1) + 24 * i, mid_pos.y, 0);
            SetNumObj(i, scoreNum[i]);
        }
        for (int i = numLength; i < 5; i++)
        {
            SetNumObj(i, -1);
        }
    }
    private void CutNum(int money)
    {
        string temp = money.ToString();
        // scoreNum has five entries, matching the five-digit cap in ChangeScore.
        if (temp.Length <= 6)
        {
            for (int i = 0; i < temp.Length; i++)
            {
                scoreNum[i] = int.Parse(temp.Substring(i, 1));
            }
        }

        numLength = temp.Length;
    }
    private void SetNum(int gold)
    {
        CutNum(gold);
        SetNumPosition();
    }
    public void ChangeScore(int value)
    {
        // A change past a limit sets the target to that limit; the score is never written to
        // PlayerPrefs here.
        if (targetScore + value > 99999)
        {
            targetScore = 99999;
            return;
        }
        if (targetScore + value < 0)
        {
            targetScore = 0;
            return;
        }
        targetScore += value;
    }
    public void RefreshScore()
    {
        // A missing "HighestScore" key yields 0.
        targetScore = PlayerPrefs.GetInt("HighestScore",0);
    }
    public void AllReStart()
    {
        targetScore = 0;
    }

}
