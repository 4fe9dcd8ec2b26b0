/*
 * Shows and hides the result panel. OpenPanel calls SystemPorting.openInAd, makes the dark
 * backdrop half transparent and full size, then scales panel1 up while fading the first three
 * child images in. When that finishes, AfterOpen copies the score into the panel digits and sets
 * isPanelShow. ClosePanel hides the backdrop at once, then shrinks panel1 and fades the images
 * out. AfterClose resets the panel and restarts the panel digits and the timer; the timer in turn
 * restarts the spawner and the in-game score.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;			//素材画像を扱う時に必要になる

public class SuslikPanel : MonoBehaviour {
	public GameObject panel1;
	Sequence sequence;
	public GameObject panelblack;
	Image panelImg;

	/// <summary>
	/// Only the first three entries are tweened in OpenPanel and ClosePanel, so the array needs at
	/// least three elements; AllColorInit clears every entry.
	/// </summary>
	public GameObject[] allChildrens;
	Image[] allImg;

	/// <summary>
	/// Set only after the open sequence completes and cleared only after the close sequence
	/// completes, so it stays false during the opening animation.
	/// </summary>
	public bool isPanelShow = false;

	public GameObject panelNumObj;
	SuslikPanelNum panelNum;
	public GameObject timeObj;
	SuslikTimeNums timeControl;

	// Use this for initialization
	void Start () {
		panelImg = panelblack.GetComponent<Image> ();

		allImg = new Image[allChildrens.Length];
		for (int i = 0; i < allImg.Length; i++) {
			allImg [i] = allChildrens [i].GetComponent<Image> ();
		}

		// Starts every child image fully transparent so the open tween fades them in from alpha 0.
		AllColorInit ();

		panelNum = panelNumObj.GetComponent<SuslikPanelNum> ();
		timeControl = timeObj.GetComponent<SuslikTimeNums> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OpenPanel(){
		// 広告
		SystemPorting.openInAd();

		panelImg.color = new Color (panelImg.color.r, panelImg.color.g, panelImg.color.b, 0.5f);
		panelblack.transform.localScale = Vector3.one;

		sequence = DOTween.Sequence ();

		var tweener1 = panel1.transform.DOScale (Vector3.one, 0.7f).SetEase(Ease.OutQuint);
		var tweener2 = allImg[0].DOColor (new Color(255f, 255f, 255f, 1f), 0.8f);
		var tweener3 = allImg[1].DOColor (new Color(255f, 255f, 255f, 1f), 0.8f);
		var tweener4 = allImg[2].DOColor (new Color(255f, 255f, 255f, 1f), 0.8f);

		// Append followed by Join runs the scale and the three fades at the same time, so the
		// whole sequence lasts as long as the longest tween, 0.8 s.
		sequence.Append (tweener1);
		sequence.Join (tweener2);
		sequence.Join (tweener3);
		sequence.Join (tweener4);
		sequence.OnComplete (AfterOpen);
	}
	private void AfterOpen(){
		panelNum.RefreshScore ();
		isPanelShow = true;
	}

	public void ClosePanel(){
		panelImg.color = new Color (panelImg.color.r, panelImg.color.g, panelImg.color.b, 0f);
		panelblack.transform.localScale = Vector3.zero;

		sequence = DOTween.Sequence ();

		var tweener1 = panel1.transform.DOScale (Vector3.zero, 0.5f);
		// Returns panel1 to the local origin while it shrinks.
		var tweener2 = panel1.transform.DOLocalMove (new Vector3 (0f, 0f, 0f), 0.5f, false);
		var tweener3 = allImg[0].DOColor (new Color(255f, 255f, 255f, 0f), 0.5f).SetEase (Ease.InQuad);
		var tweener4 = allImg[1].DOColor (new Color(255f, 255f, 255f, 0f), 0.5f).SetEase (Ease.InQuad);
		var tweener5 = allImg[2].DOColor (new Color(255f, 255f, 255f, 0f), 0.5f).SetEase (Ease.InQuad);

		sequence.Append (tweener1);
		sequence.Join (tweener2);
		sequence.Join (tweener3);
		sequence.Join (tweener4);
		sequence.Join (tweener5);
		sequence.OnComplete (AfterClose);
	}
	private void AfterClose(){
		panel1.transform.localScale = Vector3.zero;

		// Leaving the images transparent again means the next OpenPanel fades them in from zero.
		AllColorInit ();

		isPanelShow = false;
		// The timer's AllReStart also restarts the spawner and the in-game score, so a new round
		// begins as soon as the panel has closed.
		panelNum.AllReStart ();
		timeControl.AllReStart ();
	}

	private void AllColorInit(){
		for (int i = 0; i < allImg.Length; i++) {
			allImg [i].color = new Color (255f, 255f, 255f, 0f);
		}
	}
}
