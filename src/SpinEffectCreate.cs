/*
 * Plays a one-shot effect: CreateEffect shows a dark overlay panel, spawns the chosen prefab under
 * this object and runs a DOTween sequence on it, and EffectComplete hides the overlay and destroys
 * the spawned object when the sequence ends.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SpinEffectCreate : MonoBehaviour
{
    GameObject effectObj;
    public GameObject[] clones = new GameObject[4];
    Sequence sequence;
    public GameObject panel;
    Image panelImage;
    Image[] images = new Image[3];
    // Start is called before the first frame update
    void Start()
    {
        panelImage = panel.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CreateEffect(int index)
    {
        // A negative index means no effect, and the overlay is left untouched.
        if(index < 0)
        {
            return;
        }
        panel.transform.localScale = Vector3.one;
        panelImage.color = new Color(0, 0, 0, 0.4f);
        effectObj = Instantiate(clones[index], Vector3.zero, Quaternion.identity) as GameObject;
        effectObj.transform.SetParent(this.transform);
        effectObj.transform.localPosition = Vector3.zero;
        effectObj.transform.localScale = Vector3.zero;
        // images[0] to images[2] are tweened below, so the prefab needs at least three Image
        // components, its own included.
        images = effectObj.GetComponentsInChildren<Image>();
        sequence = DOTween.Sequence();
        var scaleTo = effectObj.transform.DOScale(new Vector3(1, 1, 1), 1f).SetEase(Ease.OutBack);
        var scaleTo2 = effectObj.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).SetEase(Ease.OutQuad);
        var scaleTo3 = effectObj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase(Ease.OutQuad);
        var colorTo = images[0].DOColor(new Color(1, 1, 1, 0), 0.5f);
        var colorTo2 = images[1].DOColor(new Color(1, 1, 1, 0), 0.5f);
        var colorTo3 = images[2].DOColor(new Color(1, 1, 1, 0), 0.5f);
        var scaleTo4 = effectObj.transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.5f);
        var colorTo4 = panelImage.DOColor(new Color(0, 0, 0, 0), 0.5f);
        // Timeline: grow from zero to 1 in 1 s, pulse to 1.1 and back in 0.3 s each, then over a
        // final 0.5 s fade three images and the overlay while scaling to 1.3, for 2.1 s in all.
        sequence.Append(scaleTo);
        sequence.Append(scaleTo2);
        sequence.Append(scaleTo3);
        sequence.Append(colorTo);
        sequence.Join(colorTo2);
        sequence.Join(colorTo3);
        sequence.Join(scaleTo4);
        sequence.Join(colorTo4);
        sequence.OnComplete(EffectComplete);
    }

    void EffectComplete()
    {
        panel.transform.localScale = Vector3.zero;
        panelImage.color = new Color(0, 0, 0, 0);
        Destroy(effectObj);
    }
}
