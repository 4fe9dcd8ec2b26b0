using UnityEngine;
using UnityEngine.UI;

public class SuslikFaint : MonoBehaviour
{
    public Sprite[] faints = new Sprite[2];
    Image myImage;
    float changeTime;
    int nowState = 0;
    // Start is called before the first frame update
    void Start()
    {
        myImage = this.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        changeTime = changeTime + Time.deltaTime;
        if (changeTime >= 0.5)
        {
            changeTime = 0;
            if (nowState == 0)
            {
                myImage.sprite = faints[1];
                nowState = 1;
            }
            else
            {
                myImage.sprite = faints[0];
                nowState = 0;
            }
        }
    }
}
