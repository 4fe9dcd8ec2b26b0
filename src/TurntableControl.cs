/*
 * Runs a paid prize wheel: a click spends the wager, picks the outcome and payout up front, then
 * spins the wheel to the chosen sector. The spin is a chain of DOTween rotations, each starting
 * the next from OnComplete. GetTurnTimes, called from Turn01, stores the winnings in PlayerPrefs
 * and returns how many 30-degree steps the last stage needs. The last stage calls CloseLight,
 * which plays the outcome's effect, refreshes the gold display, swaps the music and stops the
 * blinking light. isTurning is set on a paid click and cleared in CloseLight, so clicks during a
 * spin are ignored.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TurntableControl : MonoBehaviour
{
    public Image turntable;//轉盤image
    public GameObject lightObj;//燈光
    private Image lightImg;//燈光image
    /// <summary>
    /// Rotation read at the start of the spin; GetTurnTimes works out the landing steps from its z,
    /// so it must be set before that call.
    /// </summary>
    private Vector3 firstRotation;//轉盤第一次開始轉時的位置
    private Vector3 turnRotation;//轉盤轉動時的位置
    /// <summary>
    /// Number of 30-degree steps Turn08 makes, from 1 to 12, set by GetTurnTimes.
    /// </summary>
    private int loopNum;//應該轉的次數
    /// <summary>
    /// OpenLight builds a new blinking sequence for each spin and CloseLight kills it.
    /// </summary>
    private Sequence sequence;//燈光忽亮忽暗序列
    public bool isTurning;//是否正在轉動
    /// <summary>
    /// Set by GetTurnTimes and passed to SpinEffectCreate in CloseLight.
    /// </summary>
    private int effectIndex = -1;//使用的特效(-1為無效果)
    //歌
    public AudioSource musicPlayer;
    public AudioClip[] turntableMusic;
    //金錢
    public GameObject gold;
    private GoldNumControl goldControl;
    public GameObject spinGold;
    private SpinGoldNums spinGoldNum;
    //特效
    public GameObject effectObj;
    private SpinEffectCreate effectCreate;
    //Bonus
    public GameObject bonusObj;
    // Start is called before the first frame update
    void Start()
    {
        DOTween.Init();
        // Overwrites any inspector value with the Image on this object, so the script has to sit
        // on the wheel itself.
        turntable = GetComponent<Image>();
        lightImg = lightObj.GetComponent<Image>();
        goldControl = gold.GetComponent<GoldNumControl>();
        spinGoldNum = spinGold.GetComponent<SpinGoldNums>();
        effectCreate = effectObj.GetComponent<SpinEffectCreate>();
        // An unset key reads as 1 (sound on); any other stored value mutes this player.
        if(PlayerPrefs.GetInt("Volume",1) == 1)
        {
            musicPlayer.volume = 1f;
        }
        else
        {
            musicPlayer.volume = 0f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ClickTable()
    {
        if(!isTurning)
        {
            // Compared with the gold stored in PlayerPrefs, which reads 0 when unset; a player who
            // is short hears clip 2 and gets the bonus action instead of a spin.
            if (spinGoldNum.wager > PlayerPrefs.GetInt("GoldMoney"))
            {
                musicPlayer.clip = turntableMusic[2];
                musicPlayer.Play();
                bonusObj.GetComponent<BonusButton>().MyClick();
            }
            else
            {
                goldControl.ChangeMoney(-spinGoldNum.wager);
                // Set before the tweens start so a second click during the spin does nothing;
                // CloseLight clears it.
                isTurning = true;
                Turn01();
                musicPlayer.clip = turntableMusic[0];
                musicPlayer.Play();
            }
        }
    }

    void Turn01()
    {
        OpenLight();
        turnRotation = turntable.transform.localRotation.eulerAngles;
        firstRotation = turnRotation;
        // Must come after firstRotation is stored; it also credits the winnings now, before the
        // wheel stops.
        loopNum = GetTurnTimes();
        // Each stage rotates by a fixed step per loop with incremental loops, so here 2 × −90
        // gives 180 degrees clockwise in 0.4 s; later stages slow down through longer per-step
        // durations.
        turntable.rectTransform.DORotate(new Vector3(0, 0, turnRotation.z - 90f), 0.2f, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(2, LoopType.Incremental).OnComplete(Turn02);
    }
    void Turn02()
    {
        turnRotation = turntable.transform.localRotation.eulerAngles;
        turntable.rectTransform.DORotate(new Vector3(0, 0, turnRotation.z - 90f), 0.15f, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(2, LoopType.Incremental).OnComplete(Turn03);
    }
    void Turn03()
    {
        turnRotation = turntable.transform.localRotation.eulerAngles;
        // Random.Range(1, 4) gives 1 to 3, so 4, 8 or 12 quarter turns: one to three full turns
        // that add spin time without changing where the wheel lands.
        turntable.rectTransform.DORotate(new Vector3(0, 0, turnRotation.z - 90f), 0.1f, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(Random.Range(1, 4)*4, LoopType.Incremental).OnComplete(Turn04);
    }
    void Turn04()
    {
        turnRotation = turntable.transform.localRotation.eulerAngles;
        turntable.rectTransform.DORotate(new Vector3(0, 0, turnRotation.z - 90f), 0.2f, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(2, LoopType.Incremental).OnComplete(Turn05);
    }
    void Turn05()
    {
        turnRotation = turntable.transform.localRotation.eulerAngles;
        turntable.rectTransform.DORotate(new Vector3(0, 0, turnRotation.z - 90f), 0.3f, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(2, LoopType.Incremental).OnComplete(Turn06);
    }
    void Turn06()
    {
        turnRotation = turntable.transform.localRotation.eulerAngles;
        // Switches to 30-degree steps, one sector each: 180 degrees here and 150 in Turn07. Before
        // Turn08 the stages total 1050 + 360k degrees, which is 30 degrees counterclockwise modulo
        // 360.
        turntable.rectTransform.DORotate(new Vector3(0, 0, turnRotation.z - 30f), 0.1f, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(6, LoopType.Incremental).OnComplete(Turn07);
    }
    void Turn07()
    {
        turnRotation = turntable.transform.localRotation.eulerAngles;
        turntable.rectTransform.DORotate(new Vector3(0, 0, turnRotation.z - 30f), 0.15f, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(5, LoopType.Incremental).OnComplete(Turn08);
    }
    void Turn08()
    {
        turnRotation = turntable.transform.localRotation.eulerAngles;
        // Last stage turns loopNum sectors and ends the spin through CloseLight. In net the wheel
        // ends at z ≡ 30 − turnAngle (mod 360) from any start, e.g. turnAngle 195 ends at z 195.
        turntable.rectTransform.DORotate(new Vector3(0, 0, turnRotation.z - 30f), 0.2f, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(loopNum, LoopType.Incremental).OnComplete(CloseLight);
    }

    /// <summary>
    /// Picks the outcome, credits it, sets effectIndex and returns the step count for Turn08.
    /// </summary>
    public int GetTurnTimes()
    {
        int bet = spinGoldNum.wager;
        float times = 0;
        int money = 0;
        int turnAngle = 0;
        int LoopNum = 0;
        // Range is 1 to 100 inclusive, so each band is a percentage: 2% pays ×5, 3% ×4, 5% ×3, 10%
        // ×2, 35% ×1, 15% ×0.5 and 30% nothing.
        int rdMoney = Random.Range(1, 101);
        if (rdMoney <= 2)
        {
            // Each target angle is an odd multiple of 15, the centre of one of twelve 30-degree
            // sectors.
            turnAngle = 15;
            times = 5;
        }
        else if (rdMoney <= 5)
        {
            turnAngle = 195;
            times = 4f;
        }
        else if (rdMoney <= 10)
        {
            turnAngle = 255;
            times = 3f;
        }
        else if (rdMoney <= 20)
        {
            turnAngle = 75;
            times = 2f;
        }
        else if (rdMoney <= 55)
        {
            // Several sectors share a multiplier, and one of them is picked at random;
            // Random.Range(0, 2) gives 0 or 1.
            int rd = Random.Range(0, 2);
            times = 1f;
            if (rd == 0)
            {
                turnAngle = 315;
            }
            else
            {
                turnAngle = 135;
            }
        }
        else if(rdMoney <= 70)
        {
            int rd = Random.Range(0, 3);
            times = 0.5f;
            if (rd == 0)
            {
                turnAngle = 285;
            }
            else if (rd == 2)
            {
                turnAngle = 165;
            }
            else
            {
                turnAngle = 45;
            }
        }
        else
        {
            int rd = Random.Range(0, 3);
            times = 0f;
            if (rd == 0)
            {
                turnAngle = 345;
            }
            else if (rd == 2)
            {
                turnAngle = 225;
            }
            else
            {
                turnAngle = 105;
            }
        }

        // Only the four top payouts get an effect; every other sector gets −1.
        switch (turnAngle)
        {
            case 15:
                effectIndex = 3;
                break;
            case 195:
                effectIndex = 2;
                break;
            case 255:
                effectIndex = 1;
                break;
            case 75:
                effectIndex = 0;
                break;
            default:
                effectIndex = -1;
                break;
        }

        // The cast truncates: bet 15 at ×0.5 pays 7.
        money = (int)(bet * times);
        Debug.Log("money:" + money);
        // Winnings go straight into PlayerPrefs, capped at 99999; the display only catches up when
        // CloseLight calls RefreshGold.
        PlayerPrefs.SetInt("GoldMoney", Mathf.Min(PlayerPrefs.GetInt("GoldMoney") + money, 99999));

        Debug.Log("turnAngle:" + turnAngle);
        // The (int) cast truncates, e.g. 14.99 becomes 14, and the next step snaps any off-centre
        // value to a sector centre: 14 → 15, 100 → 105.
        int nowAngle = (int)firstRotation.z;//目前的Angle
        if ((nowAngle-15) % 30 != 0)
        {
            nowAngle = (nowAngle / 30) * 30 + 15;
        }
        // Converts the wheel's z into the same scale as turnAngle, wrapping values above 360: z 15
        // gives 375, then 15.
        nowAngle = 360 - nowAngle + 30;
        if (nowAngle > 360)
        {
            nowAngle -= 360;
        }
        Debug.Log("nowAngle:" + nowAngle);
        if (nowAngle == turnAngle)
        {
            LoopNum = 0;
        }
        if (nowAngle < turnAngle)
        {
            // Counts sectors from nowAngle forward to turnAngle, 0 to 11; the +1 below makes it 1
            // to 12. Example: z 15 and turnAngle 75 give (75 − 15) / 30 = 2, so 3 is returned.
            LoopNum = (turnAngle - nowAngle) / 30;
        }
        if (nowAngle > turnAngle)
        {
            LoopNum = (360 - (nowAngle - turnAngle)) / 30;
        }
        LoopNum += 1;
        Debug.Log("i = :" + LoopNum);
        return LoopNum;
    }

    void OpenLight()
    {
        sequence = DOTween.Sequence();
        // Both targets keep the light's current RGB and change only alpha.
        var fadeOut = DOTween.To(() => lightImg.color, x => lightImg.color = x, new Color(lightImg.color.r, lightImg.color.g, lightImg.color.b, 0), 0.2f);
        var fadeIn = DOTween.To(() => lightImg.color, x => lightImg.color = x, new Color(lightImg.color.r, lightImg.color.g, lightImg.color.b, 1f), 0.2f);
        // One blink lasts 0.5 s: fade out 0.2 s, hold 0.1 s, fade in 0.2 s. The −1 loop count
        // repeats it until CloseLight kills it.
        sequence.Append(fadeOut).AppendInterval(0.1f).Append(fadeIn).SetLoops(-1, LoopType.Restart);
    }

    public void CloseLight()
    {
        effectCreate.CreateEffect(effectIndex);
        goldControl.RefreshGold();
        musicPlayer.Stop();
        musicPlayer.clip = turntableMusic[1];
        musicPlayer.Play();
        // Killing mid-blink can leave alpha partway, so the next line resets it to fully opaque.
        sequence.Kill();
        lightImg.color = new Color(lightImg.color.r, lightImg.color.g, lightImg.color.b, 1f);
        isTurning = false;
    }
}
