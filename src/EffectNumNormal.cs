/*
 * Spawns short-lived copies of the clone prefab under this object, each jumping up from local (0,
 * 488, 0) while fading, with at most ten alive at once. Pressing D runs CreateEffect, which finds
 * the first empty slot in effectObj; CreateNum instantiates into that slot and sets index, and
 * JumpAcitve and FadeOut then work on effectObj[index].
 */
using UnityEngine;

using DG.Tweening;
using UnityEngine.UI;

public class EffectNumNormal : MonoBehaviour {

    public GameObject clone;
    Vector3 path;
    int index;

    private GameObject[] effectObj = new GameObject[10];

    private Sequence[] sequence = new Sequence[10];


    void Start()
    {
        path = new Vector3(0, 488, 0);
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.D))
        {
            CreateEffect();
        }
    }


    public void JumpAcitve()
    {
        // The jump ends 70 units above the spawn point, with one jump of height 80 over 2 seconds;
        // the fade begins when the tween starts.
        sequence[index] = effectObj[index].transform.DOLocalJump(new Vector3(path.x,path.y+70,path.z), 80, 1, 2f);
        sequence[index].OnStart(FadeOut);
        
    }


    void FadeOut()
    {
        effectObj[index].GetComponent<Image>().DOColor(new Color(255, 255, 255, 0), 1f);
    }



    void t2_1play()
    {

    }

    //---------------------


    void CreateNum(int i)
    {
        index = i;
        effectObj[index] = Instantiate(clone, Vector3.zero, Quaternion.identity) as GameObject;
        effectObj[index].transform.SetParent(this.transform);
        effectObj[index].transform.localScale = Vector3.one;
        effectObj[index].transform.localPosition = path;

        // Destruction at 2.2 s comes just after the 2 s jump and also frees the slot for
        // CreateEffect.
        Destroy(effectObj[index],2.2f);
        JumpAcitve();
    }

    public void CreateEffect()
    {
        int i = 0;
        // A destroyed object compares equal to null in Unity, so expired copies free their slots;
        // with all ten busy i reaches 10 and nothing spawns.
        while (i <= 9)
        {
            if (effectObj[i] == null)
            {
                break;
            }
            i++;
        }
        if (i <= 9)
        {
            CreateNum(i);
        }
    }

}
