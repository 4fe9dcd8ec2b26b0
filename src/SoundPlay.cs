/*
 * Holds the background music and plays it in a loop or stops it on request, and calls
 * SystemPorting.openExitDialog whenever Escape is pressed, which on Android is also how the back
 * button is reported.
 */
using UnityEngine;

public class SoundPlay : MonoBehaviour
{
    public AudioClip BGM; //背景音乐
    public AudioSource playMusic; //播放音乐组件
    void Awake()
    {
        playMusic = GetComponent<AudioSource>();
    }

    void Start()
    {

    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("escape");
            SystemPorting.openExitDialog();
        }
    }

    public void PlayBGM()
    {
        playMusic.clip = BGM;
        playMusic.loop = true; //循环播放
        playMusic.Play(); //播放
    }
    
    public void DisPlayBGM()
    {
        playMusic.clip = BGM;
        playMusic.Stop(); //关闭
    }
}
