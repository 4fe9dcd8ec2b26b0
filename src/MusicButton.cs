/*
 * Toggles background music from a button and swaps the button's sprites to match. Awake caches the
 * original sprites and reapplies a stored "Music" choice. SoundClick stores 0, calls DisPlayBGM on
 * the object named Music and shows the disabled sprite with pressed and highlighted swapped;
 * NoSoundClick stores 1, calls PlayBGM and restores the originals.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicButton : MonoBehaviour {

    public Button button;
    private Sprite pressedS, highlightedS, disabledS, normal,temp;
    private SpriteState spriteState;
    private bool isNoSound;


    // Use this for initialization
    void Awake () {
        isNoSound = false;
        button = GetComponent<Button>();
        pressedS = button.spriteState.pressedSprite;
        highlightedS = button.spriteState.highlightedSprite;
        disabledS = button.spriteState.disabledSprite;
        normal = GetComponent<Image>().sprite;

        // 88 marks a missing key, in which case the button keeps its normal look and isNoSound
        // stays false. Either branch needs an object named Music with SoundPlay to exist already
        // in Awake.
        if (PlayerPrefs.GetInt("Music", 88)!=88)
        {
            if (PlayerPrefs.GetInt("Music")==0)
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
	void Update () {
        
    }

    public void ClickButton()
    {
        // isNoSound is true after SoundClick, so each click alternates between the two states.
        if(isNoSound)
        {
            NoSoundClick();
        }else
        {
            SoundClick();
        }
        // After the click, selection returns to the object tagged Title.
        GameObject.FindGameObjectWithTag("Title").GetComponent<MenuAutoSelect>().ReSetSelect();
    }
    public void  test (string param)
    {
        SoundClick();
    }
    public void test1(string param)
    {
        NoSoundClick();

    }

    private void SoundClick()
    {
        isNoSound = true;
        PlayerPrefs.SetInt("Music",0);
        GameObject.Find("Music").GetComponent<SoundPlay>().DisPlayBGM();
        GetComponent<Image>().sprite = disabledS;
        spriteState.highlightedSprite = pressedS;
        spriteState.pressedSprite = highlightedS;
        spriteState.disabledSprite = normal;
        // SpriteState is a struct, so the edited copy has to be assigned back before the Button
        // uses it.
        button.spriteState = spriteState;

    }
    private void NoSoundClick()
    {
        isNoSound = false;
        PlayerPrefs.SetInt("Music", 1);
        GameObject.Find("Music").GetComponent<SoundPlay>().PlayBGM();
        GetComponent<Image>().sprite = normal;
        spriteState.highlightedSprite = highlightedS;
        spriteState.pressedSprite = pressedS;
        spriteState.disabledSprite = disabledS;
        button.spriteState = spriteState;
    }
}
