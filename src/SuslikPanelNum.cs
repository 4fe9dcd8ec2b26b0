/*
 * Draws the panel's score as up to five digit sprites and counts the shown value toward a target.
 * RefreshScore takes the target from the in-game SuslikScoreNums and refreshes the HighestNum
 * display. Update then moves the shown value a tenth of the way toward the target each frame,
 * snaps it once the gap is under 10, and redraws. SetNum splits the value into decimal digits, and
 * SetNumPosition lays them out centred on x 80.
 */
using UnityEngine;
using UnityEngine.UI;  //素材画像を扱う時に必要になる

public class SuslikPanelNum : MonoBehaviour {
	public GameObject clone;
	/// <summary>
	/// One sprite object per digit slot; each redraw destroys the slot's object and creates a new
	/// one.
	/// </summary>
	GameObject[] thisNums = new GameObject[5];
	public Sprite[] numSprites = new Sprite[11];
	Vector3[] thisNumPos = new Vector3[5];
	private Vector3 mid_pos;
	int numLength;
	int[] scoreNum = new int[5];

	Vector3 best_mid_pos;

	int nowScore,targetScore;

	public GameObject scoreObj;
	SuslikScoreNums scoreControl;

	public GameObject highObj;
	HighestNum highControl;

	// Use this for initialization
	void Start () {
		scoreControl = scoreObj.GetComponent<SuslikScoreNums> ();
		highControl = highObj.GetComponent<HighestNum> ();

		mid_pos = new Vector3 (80f,72f,0f);

		SetNum (0);
	}
	
	// Update is called once per frame
	void Update () {
		// Example: counting from 0 toward 500 shows 50, 95, 135 and so on, until the gap is under
		// 10, then shows 500.
		if (targetScore != nowScore && targetScore > nowScore) {
			nowScore = (int)Mathf.Lerp (nowScore, targetScore, 0.1f);
			//誤差＝ずれが１０以内だったら数値の更新を強制的に終了
			if (targetScore - nowScore < 10) {
				nowScore = targetScore;
			}
			SetNum (nowScore);
		}

		if (targetScore != nowScore && targetScore < nowScore) {
			// Example: counting from 500 toward 0 shows 450, 405, 364 and so on, and snaps to 0
			// once within 10.
			nowScore = -(int)Mathf.Lerp (-nowScore, -targetScore, 0.1f);
			//誤差＝ずれが１０以内だったら数値の更新を強制的に終了
			if (nowScore - targetScore < 10) {
				nowScore = targetScore;
			}
			SetNum (nowScore);

		}
	}

	void SetNumObj(int index,int spritenum){
		if (spritenum == -1) {
			Destroy(thisNums[index]);
			return;
		}
		
		if (thisNums [index] != null) {
			Destroy (thisNums [index]);
		}
		thisNums[index] = (GameObject)Instantiate(clone, Vector3.zero, Quaternion.identity);
		thisNums[index].transform.SetParent(transform);
		thisNums[index].GetComponent<Image>().sprite = numSprites[spritenum];
		thisNums[index].GetComponent<Image>().SetNativeSize();
		thisNums[index].transform.localScale = Vector3.one;
		thisNums[index].transform.localPosition = thisNumPos[index];
    }

	public void SetNumPosition(){
		for (int i = 0; i < numLength; i++) {
			// Digits are 24 units apart and centred on x 80; three digits sit at 56, 80 and 104.
			thisNumPos [i] = new Vector3 (80 - ((numLength - 1) * 12) + i * 24,mid_pos.y,0f);
			SetNumObj (i, scoreNum [i]);
		}
		// Slots past the current digit count are cleared, so a shorter number leaves no old digits
		// on screen.
		for (int i = numLength; i < 5; i++) {
			SetNumObj (i, -1);
		}
	}

	//10進数の分解
	void CutNum(int money){
		// Digits are read left to right from the decimal string, so scoreNum[0] is the most
		// significant; for example, 307 gives 3, 0, 7 and numLength 3.
		string StrMoney=money.ToString();
		if (StrMoney.Length <= 6) {
			for (int i = 0; i < 1; i++) {
				for (int j = 0; j < StrMoney.Length; j++) {
					scoreNum [j + i] = int.Parse (StrMoney.Substring (j, 1));
				}
			}
		}
		numLength = StrMoney.Length;
	}

	void SetNum(int gold){
		CutNum (gold);
		SetNumPosition ();
	}

	public void ChangeScore(int value){
		// The target is clamped to 0..99999 so it never needs more than the five digit slots.
		if (targetScore + value > 99999) {
			targetScore = 99999;
			return;
		}
		if (targetScore + value < 0) {
			targetScore = 0;
			return;
		}
		targetScore += value;
	}

	public void RefreshScore(){
		// Copies the in-game target rather than its animated value; the panel then counts toward
		// it from its own current value.
		targetScore = scoreControl.targetScore;

		highControl.RefreshScore ();
	}

	public void AllReStart(){
		targetScore = 0;

		highControl.AllReStart ();
	}
}
