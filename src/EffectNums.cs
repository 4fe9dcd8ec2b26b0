/*
 * Plays a jump-away effect on this image itself. JumpAcitve first restores the scale, alpha and
 * world position saved in Start, then jumps 80 right and 30 down over one second while shrinking
 * to zero and fading out, so the effect can be replayed.
 */
using UnityEngine;

using DG.Tweening;
using UnityEngine.UI;

public class EffectNums : MonoBehaviour {

    public Vector3 path;
    private Sequence sequence;
    public Image image;//拿Image的Color
    Vector3 firstPos;

	// Use this for initialization
	void Start () {
        path = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        firstPos = path;
        image = GetComponent<Image>();
    }
	
	// Update is called once per frame
	void Update () {
	    
	}


    public void JumpAcitve()
    {
        // Resetting first makes the offset on the next line relative to the start position, not to
        // where the last jump ended.
        ResetData();
        path = new Vector3(transform.position.x + 80, transform.position.y - 30, transform.position.z);
        sequence = transform.DOJump(path, 80, 1, 1f);
        sequence.OnStart(ShrinkAway);
        sequence.OnPlay(FadeOut);
    }


    void ShrinkAway()
    {
        transform.DOScale(Vector3.zero, 1f);
    }

    void FadeOut()
    {
        image.DOColor(new Color(image.color.r, image.color.g, image.color.b, 0), 1f);
    }


    void ResetData()
    {
        this.transform.localScale = Vector3.one;
        image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
        transform.position = firstPos;
    }
}
