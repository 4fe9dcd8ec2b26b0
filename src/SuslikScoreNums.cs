/*
 * Shows the in-game score as up to five digit sprites centred at (0, 435) and keeps the saved high
 * score. ChangeScore moves targetScore within 0..99999. Update animates the shown value toward it
 * by a tenth of the gap per frame, snaps when within 10, and redraws through SetGoldNum. GameOver
 * stores the target in PlayerPrefs under HighestScore if it beats the saved value.
 */
using UnityEngine;
using UnityEngine.UI;  //素材画像を扱う時に必要になる

public class SuslikScoreNums : MonoBehaviour {
	public GameObject clone;
	GameObject[] numbers = new GameObject[5];
	public Sprite[] numSprites = new Sprite[11];
	Vector3[] numPos = new Vector3[5];
	private Vector3 mid_pos;
	int numLength;

	int[] scoreNum = new int[5];

	int nowScore;
	/// <summary>
	/// Public so SuslikPanelNum can read the final score when the result panel opens.
	/// </summary>
	public int targetScore;

	void Awake(){
		// Writes HighestScore as 0 on the first launch so the key exists before any game ends.
		if (PlayerPrefs.GetInt("HighestScore", -1) == -1) {
			PlayerPrefs.SetInt ("HighestScore", 0);
		}
	}
	// Use this for initialization
	void Start () {
		mid_pos = new Vector3 (0f,435f,0f);

		SetGoldNum (0);
	}
	
	// Update is called once per frame
	void Update () {
		if (targetScore != nowScore && targetScore > nowScore) {
			// Example: rising from 100 to 300 shows 120, 138, 154 and so on, then snaps to 300
			// once the gap is under 10.
			nowScore = (int)Mathf.Lerp (nowScore, targetScore, 0.1f);
			//誤差＝ずれが１０以内だったら数値の更新を強制的に終了
			if (targetScore - nowScore < 10) {
				nowScore = targetScore;
			}
			SetGoldNum (nowScore);
		}

		if (targetScore != nowScore && targetScore < nowScore) {
			nowScore = -(int)Mathf.Lerp (-nowScore, -targetScore, 0.1f);
			//誤差＝ずれが１０以内だったら数値の更新を強制的に終了
			if (nowScore - targetScore < 10) {
				nowScore = targetScore;
			}
			SetGoldNum (nowScore);
		}
	}

	void SetNumObj(int index,int spritenum){
		if (spritenum == -1) {
			Destroy(numbers[index]);
			return;
		}
		
		if (numbers [index] != null) {
			Destroy (numbers [index]);
		}
		numbers[index] = (GameObject)Instantiate(clone, Vector3.zero, Quaternion.identity);
		numbers[index].transform.SetParent(transform);
		numbers[index].GetComponent<Image>().sprite = numSprites[spritenum];
		numbers[index].GetComponent<Image>().SetNativeSize();
		numbers[index].transform.localScale = Vector3.one;
		numbers[index].transform.localPosition = numPos[index];
    }

	public void SetNumPosition(){
		for (int i = 0; i < numLength; i++) {
			// Digits are 24 units apart around x 0; two digits sit at -12 and 12.
			numPos [i] = new Vector3 (mid_pos.x - (numLength - 1) * 12 + i * 24,mid_pos.y,0f);
			SetNumObj (i, scoreNum [i]);
		}
		// Clearing leftover slots keeps a shorter score from showing old digits.
		for (int i = numLength; i < 5; i++) {
			SetNumObj (i, -1);
		}
	}

	//10進数の分解
	void CutNum(int money){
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

	void SetGoldNum(int gold){
		CutNum (gold);
		SetNumPosition ();
	}

	public void ChangeScore(int value){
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

	public void GameOver(){
		Debug.Log ("GameOver score");
		// Compares the target, not the animated value, so a score that is still counting up is
		// saved in full.
		if (targetScore > PlayerPrefs.GetInt ("HighestScore")) {
			PlayerPrefs.SetInt ("HighestScore",targetScore);
		}
	}

	public void AllReStart(){
		// Resetting nowScore as well skips the count-down animation and shows 0 at once.
		nowScore = 0;
		targetScore = 0;
		SetGoldNum (0);
	}
}
