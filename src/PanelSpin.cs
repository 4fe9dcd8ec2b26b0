/*
 * Animates a popup panel in and out with DOTween, along with a dimming backdrop and ten child
 * images. Start caches the Image components and makes every child image transparent. OpenPanel and
 * ClosePanel each build a sequence in which the panel scale, the panel move and all ten colour
 * tweens run at once. Their completion callbacks then flip isPanelShow. Other scripts read
 * isPanelShow to decide whether opening or closing is allowed, and both directions also switch
 * PandaControl.canStartRecord.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PanelSpin : MonoBehaviour
{
    public GameObject panel1;
    Sequence sequence;

    public GameObject panelblack;
    Image panelImg;
    public GameObject[] allChildrens;
    Image[] allImg;

    /// <summary>
    /// Becomes true only after the open sequence finishes and false only after the close sequence
    /// finishes, so it stays false during the whole opening animation.
    /// </summary>
    public bool isPanelShow = false;
    // Start is called before the first frame update
    void Start()
    {
        panelImg = panelblack.GetComponent<Image>();
        // Images are looked up once, in the same order as allChildrens, so allImg[k] always
        // belongs to allChildrens[k].
        allImg = new Image[allChildrens.Length];
        for (int i = 0; i < allImg.Length; i++)
        {
            allImg[i] = allChildrens[i].GetComponent<Image>();
        }
        // Children start invisible so the first OpenPanel fades them in from zero alpha.
        AllColorInit();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OpenPanel()
    {
        PandaControl.canStartRecord = false;

        // Only alpha changes: the backdrop keeps its colour and appears at once at half opacity,
        // without a tween.
        panelImg.color = new Color(panelImg.color.r, panelImg.color.g, panelImg.color.b, 0.5f);
        panelblack.transform.localScale = Vector3.one;
        sequence = DOTween.Sequence();
        var panelScaleTo = panel1.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
        var panelMove = panel1.transform.DOLocalMove(new Vector3(0, 0, 0), 0.5f);
        // Indices 0 to 9 are read directly, so allChildrens must hold at least ten entries.
        var s0 = allImg[0].DOColor(new Color(255, 255, 255, 1), 0.6f).SetEase(Ease.InQuad);
        var s1 = allImg[1].DOColor(new Color(255, 255, 255, 1), 0.6f).SetEase(Ease.InQuad);
        var s2 = allImg[2].DOColor(new Color(255, 255, 255, 1), 0.6f).SetEase(Ease.InQuad);
        var s3 = allImg[3].DOColor(new Color(255, 255, 255, 1), 0.6f).SetEase(Ease.InQuad);
        var s4 = allImg[4].DOColor(new Color(255, 255, 255, 1), 0.6f).SetEase(Ease.InQuad);
        var s5 = allImg[5].DOColor(new Color(255, 255, 255, 1), 0.6f).SetEase(Ease.InQuad);
        var s6 = allImg[6].DOColor(new Color(255, 255, 255, 1), 0.6f).SetEase(Ease.InQuad);
        var s7 = allImg[7].DOColor(new Color(255, 255, 255, 1), 0.6f).SetEase(Ease.InQuad);
        var s8 = allImg[8].DOColor(new Color(255, 255, 255, 1), 0.6f).SetEase(Ease.InQuad);
        var s9 = allImg[9].DOColor(new Color(255, 255, 255, 1), 0.6f).SetEase(Ease.InQuad);
        sequence.Append(panelScaleTo);
        // Join runs each tween alongside the one appended before it, so the whole sequence lasts
        // as long as its longest tween, 0.6 seconds for the colour fades.
        sequence.Join(panelMove);
        sequence.Join(s0);
        sequence.Join(s1);
        sequence.Join(s2);
        sequence.Join(s3);
        sequence.Join(s4);
        sequence.Join(s5);
        sequence.Join(s6);
        sequence.Join(s7);
        sequence.Join(s8);
        sequence.Join(s9);

        sequence.OnComplete(AfterOpen);
    }

    void AfterOpen()
    {
        isPanelShow = true;
    }

    public void ClosePanel()
    {
        PandaControl.canStartRecord = true;

        // The backdrop vanishes immediately, with alpha 0 and scale zero, while the panel itself
        // shrinks over 0.5 seconds.
        panelImg.color = new Color(panelImg.color.r, panelImg.color.g, panelImg.color.b, 0f);
        panelblack.transform.localScale = Vector3.zero;
        sequence = DOTween.Sequence();
        var panelScaleTo = panel1.transform.DOScale(Vector3.zero, 0.5f);
        var panelMove = panel1.transform.DOLocalMove(new Vector3(0, 0, 0), 0.5f);
        var s0 = allImg[0].DOColor(new Color(255, 255, 255, 0), 0.5f).SetEase(Ease.OutCubic);
        var s1 = allImg[1].DOColor(new Color(255, 255, 255, 0), 0.5f).SetEase(Ease.OutCubic);
        var s2 = allImg[2].DOColor(new Color(255, 255, 255, 0), 0.5f).SetEase(Ease.OutCubic);
        var s3 = allImg[3].DOColor(new Color(255, 255, 255, 0), 0.5f).SetEase(Ease.OutCubic);
        var s4 = allImg[4].DOColor(new Color(255, 255, 255, 0), 0.5f).SetEase(Ease.OutCubic);
        var s5 = allImg[5].DOColor(new Color(255, 255, 255, 0), 0.5f).SetEase(Ease.OutCubic);
        var s6 = allImg[6].DOColor(new Color(255, 255, 255, 0), 0.5f).SetEase(Ease.OutCubic);
        var s7 = allImg[7].DOColor(new Color(255, 255, 255, 0), 0.5f).SetEase(Ease.OutCubic);
        var s8 = allImg[8].DOColor(new Color(255, 255, 255, 0), 0.5f).SetEase(Ease.OutCubic);
        var s9 = allImg[9].DOColor(new Color(255, 255, 255, 0), 0.5f).SetEase(Ease.OutCubic);
        sequence.Append(panelScaleTo);
        sequence.Join(panelMove);
        sequence.Join(s0);
        sequence.Join(s1);
        sequence.Join(s2);
        sequence.Join(s3);
        sequence.Join(s4);
        sequence.Join(s5);
        sequence.Join(s6);
        sequence.Join(s7);
        sequence.Join(s8);
        sequence.Join(s9);
        sequence.OnComplete(AfterClose);
    }

    void AfterClose()
    {
        // Sets the final state explicitly and makes the child images transparent again, so the
        // next open starts from the same point.
        panel1.transform.localScale = Vector3.zero;
        AllColorInit();
        isPanelShow = false;
    }

    void AllColorInit()
    {
        for (int i = 0; i < allImg.Length; i++)
        {
            allImg[i].color = new Color(255, 255, 255, 0);
        }
    }
}
