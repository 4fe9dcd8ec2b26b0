/*
 * Spawns short-lived plus and minus number effects into fixed-size slot arrays: twelve for plus
 * and twenty shared by both minus kinds. Each public Create method stores the position, takes the
 * first empty slot and spawns the prefab there. Each spawned object is destroyed after one second,
 * which frees its slot again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SuslikEffectNums : MonoBehaviour
{
    public GameObject cloneAdd;
    public GameObject cloneMinus;
    GameObject[] effectAddObj = new GameObject[12];
    GameObject[] effectMinusObj = new GameObject[20];
    public GameObject mouseMinusParent;
    Vector3 pathAdd;
    Vector3 pathMouseMinus;
    Vector3 pathMinus;
    int index;
    int indexMinus;
    // Start is called before the first frame update
    void Start()
    {
        pathAdd = new Vector3(0, 0, 0);
        pathMouseMinus = new Vector3(0, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void CreateAddNum(int i)
    {
        index = i;
        effectAddObj[index] = Instantiate(cloneAdd, pathAdd, Quaternion.identity) as GameObject;
        effectAddObj[index].transform.SetParent(this.transform);
        effectAddObj[index].transform.localScale = new Vector3(1, 1, 1);
        // The position is set again after parenting so that it applies relative to this object.
        effectAddObj[index].transform.localPosition = pathAdd;
        Destroy(effectAddObj[index], 1.0f);
    }
    void CreateMouseMinusNum(int i)
    {
        index = i;
        effectMinusObj[index] = Instantiate(cloneMinus, pathMouseMinus, Quaternion.identity) as GameObject;
        // Unlike the other two, these effects are placed under mouseMinusParent.
        effectMinusObj[index].transform.SetParent(mouseMinusParent.transform);
        effectMinusObj[index].transform.localScale = new Vector3(1, 1, 1);
        effectMinusObj[index].transform.localPosition = pathMouseMinus;
        Destroy(effectMinusObj[index], 1.0f);
    }
    void CreateMinusNum(int i)
    {
        index = i;
        effectMinusObj[index] = Instantiate(cloneMinus, pathMinus, Quaternion.identity) as GameObject;
        effectMinusObj[index].transform.SetParent(this.transform);
        effectMinusObj[index].transform.localScale = new Vector3(1, 1, 1);
        effectMinusObj[index].transform.localPosition = pathMinus;
        Destroy(effectMinusObj[index], 1.0f);
    }

    

    public void CreateAddEffect(Vector3 pos)
    {

        pathAdd = pos;
        int index = 0;
        // A destroyed object compares equal to null in Unity, so slots refill once their
        // one-second lifetime ends; if all twelve are in use, the call does nothing.
        while (index <= 11 && effectAddObj[index] != null)
        {
            index++;
        }
        if (index<=11)
        {
            CreateAddNum(index);
        }
    }
    public void CreateMouseMinusEffect(Vector3 pos)
    {

        pathMouseMinus = pos;
        int index = 0;
        while (index <= 19 && effectMinusObj[index] != null)
        {
            index++;
        }
        if (index <= 19)
        {
            CreateMouseMinusNum(index);
        }
    }

    public void CreateMinusEffect(Vector3 pos)
    {
        // Minus effects from this method appear 130 units above the given point.
        pathMinus = new Vector3(pos.x, pos.y + 130, pos.z);
        int index = 0;
        while (index <= 19 && effectMinusObj[index] != null)
        {
            index++;
        }
        if (index <= 19)
        {
            CreateMinusNum(index);
        }
    }

}
