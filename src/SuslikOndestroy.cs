/*
 * Drives one suslik's pop-up motion and reports whether it can be hit. DoChange stores the slot
 * index and rest position, then plays a DOTween sequence: rise 115 units, wait stayTime, sink
 * back. When the sequence ends, CreateEffect spawns a dust effect that lasts half a second. Update
 * marks the suslik hittable only while it is more than 50 units above its rest position, and
 * destroying it decrements the spawner's nowCreate counter.
 */
using UnityEngine;
using DG.Tweening;

public class SuslikOndestroy : MonoBehaviour {
	Sequence sequence;
	public int myIndex;
	CreateSusliks allData;
	public GameObject runEffectClone;
    GameObject runEffect;
    GameObject runEffectParent;			//親オブジェクトを入れる箱
	/// <summary>
	/// Stays false until DoChange runs, so BeHit returns -1 for a suslik that has not been placed
	/// yet.
	/// </summary>
	bool isBorn = false;
	Vector3 firstPos;
	bool isSafe = true;
	float suslikSpeed = 0.5f;


    // Use this for initialization
    void Start () {
		allData = GameObject.Find ("CreateControl").GetComponent<CreateSusliks> ();
        runEffectParent = GameObject.Find("RunEffect");

        // Rise time is 30% of the spawner's lifeTime, and the fall takes 75% of that; for example,
        // lifeTime 2 gives a 0.6 s rise and a 0.45 s fall.
        suslikSpeed = allData.lifeTime * 0.3f;
	}
	
	// Update is called once per frame
	void Update () {
		if (isBorn) {
			// The 50-unit threshold is below the 115-unit rise, so the suslik can be hit near the
			// top of its path and during the stay.
			if (transform.localPosition.y - firstPos.y > 50) {
				isSafe = false;
			} else {
				isSafe = true;
			}
		}
	}

	public void DoChange(int index,Vector3 pos,float stayTime){
		myIndex = index;
		firstPos = pos;
		isBorn = true;

		sequence = DOTween.Sequence ();

		var tweener1 = transform.DOLocalMove (new Vector3(pos.x,pos.y + 115f,pos.z), suslikSpeed, false).SetEase(Ease.OutQuint);
		var tweener2 = transform.DOLocalMove (pos, suslikSpeed * 0.75f, false).SetEase (Ease.InQuad);

		sequence.Append (tweener1);
		sequence.AppendInterval (stayTime);
		sequence.Append (tweener2);
		sequence.OnComplete (CreateEffect);
	}

    private void CreateEffect()         //砂埃
    {
        runEffect = (GameObject)Instantiate(runEffectClone, Vector3.zero, Quaternion.identity);
        runEffect.transform.SetParent(runEffectParent.transform);
        runEffect.transform.localScale = Vector3.one;                  //リセットされて1になってるので最初の大きさに直す
        runEffect.transform.localPosition = new Vector3(firstPos.x,firstPos.y + 115f,firstPos.z);    //預け値がズレるので最初のポジションを再取得
        Destroy(runEffect, 0.5f);
    }

	public int BeHit(){
		if (isBorn){
			if (!isSafe) {
				return myIndex;
			} 
		}
		return -1;
	}

	void OnDestroy(){
		if (allData != null) {
			allData.nowCreate--;
		}
	}
}
