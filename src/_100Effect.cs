using DG.Tweening;
using UnityEngine;

public class _100Effect : MonoBehaviour
{
    private Vector3 firstPos;
    // Start is called before the first frame update
    void Start()
    {
        firstPos = transform.localPosition;
        DoChange();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void DoChange()
    {
        Vector3 v = firstPos;
        transform.DOLocalMove(new Vector3(v.x,v.y + 50,v.z),1f, false).SetEase(Ease.OutBack);
    }
}
