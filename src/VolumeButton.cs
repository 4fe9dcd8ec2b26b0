/*
 * Toggles game sound from a button and saves the choice to the PlayerPrefs key Volume (0 muted, 1
 * on). It drives VolumeControl on the same object and swaps the button's sprites for the muted
 * look. isNoSound true means muted; SoundClick mutes and NoSoundClick restores sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeButton : MonoBehaviour
{
    public Button button;
    private Sprite pressedS;
    private Sprite highlightedS;
    private Sprite disabledS;

    private Sprite normal;
    private Sprite temp;

    private SpriteState spriteState;

    private bool isNoSound;

    VolumeControl volumeControl;

    // Start is called before the first frame update
    void Awake()
    {
        isNoSound = false;
        button = GetComponent<Button>();
        pressedS = button.spriteState.pressedSprite;
        highlightedS = button.spriteState.highlightedSprite;
        disabledS = button.spriteState.disabledSprite;
        normal = GetComponent<Image>().sprite;
        volumeControl = GetComponent<VolumeControl>();
        // An unset key reads as 88 here, and then nothing is applied, leaving the scene's sprites
        // and volumes as they are.
        if (PlayerPrefs.GetInt("Volume", 88) != 88)
        {
            if(PlayerPrefs.GetInt("Volume") == 0)
            {
                SoundClick();
            }
            else
            {
                NoSoundClick();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ClickButton()
    {
        // Sound is muted, so this click turns it back on, and vice versa.
        if(isNoSound == true)
        {
            NoSoundClick();
        }
        else
        {
            SoundClick();
        }
        //重設titleButton
        GameObject.FindGameObjectWithTag("Title").GetComponent<MenuAutoSelect>().ReSetSelect();
    }

    void SoundClick()
    {
        //有聲
        isNoSound = true;
        //存入設定
        PlayerPrefs.SetInt("Volume", 0);
        // 音量
        volumeControl.SetVolumeOFF();
        //改按鈕
        GetComponent<Image>().sprite = disabledS;
        // Swaps the highlighted and pressed sprites and shows the disabled sprite as the normal
        // image; NoSoundClick restores the sprites cached in Awake.
        spriteState.highlightedSprite = pressedS;
        spriteState.pressedSprite = highlightedS;
        spriteState.disabledSprite = normal;
        // SpriteState is a struct, so the edited copy has to be assigned back for the button to
        // use it.
        button.spriteState = spriteState;
    }
    void NoSoundClick()
    {
        //無聲
        isNoSound = false;

        //存入設定
        PlayerPrefs.SetInt("Volume", 1);

        // 音量
        volumeControl.SetVolumeON();
        //改按鈕
        GetComponent<Image>().sprite = normal;
        spriteState.highlightedSprite = highlightedS;
        spriteState.pressedSprite = pressedS;
        spriteState.disabledSprite = disabledS;
        button.spriteState = spriteState;
    }
}
