/*
 * Shows and hides a bonus panel with DOTween. OpenPanel acts only when BonusYes.isVideoReady,
 * showing a half-transparent black backdrop, then scaling panel1 up while three child images fade
 * in. ClosePanel hides the backdrop at once and runs the reverse. isPanelShow becomes true only
 * when the open sequence completes and false when the close completes, and the panel also turns
 * PandaControl.canStartRecord off and on.
 */
using UnityEngine;
using DG.Tweening;

public class PanelBonus : MonoBehaviour {

	public GameObject panel1;
	private Sequence sequence;
	public GameObject panelblack;
	private UnityEngine.UI.Image panelImg;
	
	public GameObject[] allChildrens;
	private UnityEngine.UI.Image[] allImg;

	public bool isPanelShow;//大屏幕背景
	// Use this for initialization
	void Start () {
		panelImg = panelblack.GetComponent<UnityEngine.UI.Image>();
		allImg = new UnityEngine.UI.Image[allChildrens.Length];
		// allImg lines up with allChildrens, so each child needs an Image; indices 0–2 are used,
		// so at least three are needed.
		for (int i = 0; i < allImg.Length; i++) {
			allImg[i] = allChildrens[i].GetComponent<UnityEngine.UI.Image>();
		}
		AllColorInit();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	

	
	public void OpenPanel() {

		if (BonusYes.isVideoReady) {
			//为了防止动画活动对象抢占功能，直接把录音开启的功能关了,用动画剩下的时间结束以后播的话没有太好的模板，先直接关掉，如果是之前的图标关掉是不行的
			PandaControl.canStartRecord = false;
			panelImg.color = new Color(panelImg.color.r, panelImg.color.g, panelImg.color.b, 0.5f);
			panelblack.transform.localScale = Vector3.one;
			sequence = DOTween.Sequence();
			Tweener t1 = panel1.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
			Tweener t2 = panel1.transform.DOLocalMove(new Vector3(0, 0, 0), 0.5f);
			Tweener t3 = allImg[0].DOColor(new Color(255, 255, 255, 1), 0.6f).SetEase(Ease.InQuad);
			Tweener t4 = allImg[1].DOColor(new Color(255, 255, 255, 1), 0.6f).SetEase(Ease.InQuad);
			Tweener t5 = allImg[2].DOColor(new Color(255, 255, 255, 1), 0.6f).SetEase(Ease.InQuad);
			// Append then Join makes all five tweens run together; the open takes 0.6 s, the
			// longest tween.
			sequence.Append(t1);
			sequence.Join(t2);
			sequence.Join(t3);
			sequence.Join(t4);
			sequence.Join(t5);
			sequence.OnComplete(AfterOpen);
		}
	}
	
	private void AfterOpen() {
		isPanelShow = true;
	}
	
	public void ClosePanel () {
		PandaControl.canStartRecord = true;
		// The backdrop vanishes at once, before the tweens.
		panelImg.color = new Color(panelImg.color.r, panelImg.color.g, panelImg.color.b, 0);
		panelblack.transform.localScale = Vector3.zero;
		sequence = DOTween.Sequence();
		Tweener t1 = panel1.transform.DOScale(Vector3.zero, 0.5f);
		Tweener t2 = panel1.transform.DOLocalMove(new Vector3(0, 0, 0), 0.5f);
		Tweener t3 = allImg[0].DOColor(new Color(255, 255, 255, 0), 0.5f).SetEase(Ease.OutCubic);
		Tweener t4 = allImg[1].DOColor(new Color(255, 255, 255, 0), 0.5f).SetEase(Ease.OutCubic);
		Tweener t5 = allImg[2].DOColor(new Color(255, 255, 255, 0), 0.5f).SetEase(Ease.OutCubic);
		sequence.Append(t1);
		sequence.Join(t2);
		sequence.Join(t3);
		sequence.Join(t4);
		sequence.Join(t5);
		sequence.OnComplete(AfterClose);
	}
	
	private void AfterClose () {
		// Scale and image alpha are reset so the next OpenPanel starts from hidden.
		panel1.transform.localScale = Vector3.zero;
		AllColorInit();
		isPanelShow = false;
	}
	
	private void AllColorInit () {
		for (int i = 0; i < allImg.Length; i++) {
			allImg[i].color = new Color(255, 255, 255, 0);
		}
	}
}
