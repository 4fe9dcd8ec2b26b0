/*
 * Runs the round's countdown clock and raises difficulty as time falls. Start draws five slots,
 * with sprite 10 in the middle between the minute and second digits, and sets 61 seconds. Each
 * frame, Update subtracts the frame time, splits the whole seconds into digits and redraws only
 * the digits that changed. Below 1 second it clamps to zero, tells the spawner and the score that
 * the game is over, and stops counting. Difficulty steps up by one level at each 10-second mark
 * below 51, up to level 5.
 */
using UnityEngine;
using UnityEngine.UI;  //素材画像を扱う時に必要になる

public class SuslikTimeNums : MonoBehaviour {
	public GameObject clone;
	GameObject[] numbers = new GameObject[5];
	public Sprite[] numSprites = new Sprite[11];
	Vector3[] numPos = new Vector3[5];
	private Vector3 time_mid_pos;

	//ゲーム中に番号の表示を切り替える参照先
	int[,] timeNumber = new int[2,4];

	float maxTime;

	bool isGameOver = false;   //ゲームオーバーになっています(タイムアップ状態):ゲームオーバーボタンを送ったら初期化
	bool canCameIn = false;    //次にカメラが入る状態（出る状態からの後）

	public GameObject allDataObj;
	CreateSusliks allData;

	public GameObject scoreObj;
	SuslikScoreNums scoreControl;

	int nowHardState;

	// Use this for initialization
	void Start () {
		time_mid_pos = new Vector3 (0f,488f,0f);
		SetNumPosition ();
		FirstSetNumPic ();
		// 61 shows 01:01 for under a second and then 01:00; the round ends when the value drops
		// below 1, which gives 60 visible seconds.
		maxTime = 61f;
		TimeNumToDigits (maxTime);

		allData = allDataObj.GetComponent<CreateSusliks> ();
		scoreControl = scoreObj.GetComponent<SuslikScoreNums> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (!isGameOver) {
			maxTime -= Time.deltaTime;
			// Clamping to 0 before the digits are drawn makes the final frame show 00:00.
			if (maxTime < 1f) {
				maxTime = 0f;
				isGameOver = true;
			}
			TimeNumToDigits (maxTime);

			// isGameOver is set in this same frame and then stops further updates, so the spawner
			// and score are told once until AllReStart clears the flag.
			if (isGameOver) {
				allData.IsGameOver (true);
				scoreControl.GameOver ();
			}

			// The nested checks request every threshold already passed, and HardState ignores
			// levels at or below nowHardState. For example, at 35 s, levels 1 and 2 are requested,
			// so ChangeGameDifficulty fires once per new level.
			if (maxTime < 51f) {
				HardState (1);
				if (maxTime < 41f) {
					HardState (2);
					if (maxTime < 31f) {
						HardState (3);
						if (maxTime < 21f) {
							HardState (4);
							if (maxTime < 11f) {
								HardState (5);
							}
						}
					}
				}
			}
		}
	}

	public void SetNumPosition(){
		numPos [0] = new Vector3 (time_mid_pos.x - 48f,time_mid_pos.y,time_mid_pos.z);
		numPos [1] = new Vector3 (time_mid_pos.x - 24f,time_mid_pos.y,time_mid_pos.z);
		numPos [2] = new Vector3 (time_mid_pos.x,time_mid_pos.y,time_mid_pos.z);
		numPos [3] = new Vector3 (time_mid_pos.x + 24f,time_mid_pos.y,time_mid_pos.z);
		numPos [4] = new Vector3 (time_mid_pos.x + 48f,time_mid_pos.y,time_mid_pos.z);

		for (int i = 0; i < 2; i++) {
			for (int j = 0; j < 4; j++) {
				timeNumber [i, j] = 0;
			}
		}
	}

	public void FirstSetNumPic(){
		SetNumObj (0, 0);
		SetNumObj (1, 0);
		SetNumObj (2, 10);
		SetNumObj (3, 0);
		SetNumObj (4, 0);
	}

	void SetNumObj(int index,int spritenum){
		if (numbers [index] != null) {
			Destroy (numbers [index]);
		}
		numbers [index] = (GameObject)Instantiate (clone, Vector3.zero, Quaternion.identity);
		numbers [index].transform.SetParent (transform);
		numbers [index].GetComponent<Image> ().sprite = numSprites [spritenum];
		numbers [index].GetComponent<Image> ().SetNativeSize ();
		numbers [index].transform.localScale = Vector3.one;
		numbers [index].transform.localPosition = numPos [index];
	}

	public void ChangeNumPic(int n1,int n2,int n3, int n4){
		
	}

	void TimeNumToDigits(float time){
		// Example: 75.4 s becomes 75, which splits into 0, 1, 1, 5 and is drawn as 01:15.
		int seconds = (int)time;

		timeNumber [0, 0] = seconds / 600;
		timeNumber [0, 1] = seconds % 600 / 60;
		timeNumber [0, 2] = seconds % 60 / 10;
		timeNumber [0, 3] = seconds % 10;

		// Row 0 holds the digits just computed and row 1 the digits last drawn, so only slots
		// whose digit changed are recreated.
		if (timeNumber [0, 0] != timeNumber [1, 0]) {
			SetNumObj (0, timeNumber [0, 0]);
			timeNumber [1, 0] = timeNumber [0, 0];
		}
		if (timeNumber [0, 1] != timeNumber [1, 1]) {
			SetNumObj (1, timeNumber [0, 1]);
			timeNumber [1, 1] = timeNumber [0, 1];
		}
		if (timeNumber [0, 2] != timeNumber [1, 2]) {
			// Second digits go to slots 3 and 4, skipping slot 2, which keeps sprite 10 from
			// FirstSetNumPic.
			SetNumObj (3, timeNumber [0, 2]);
			timeNumber [1, 2] = timeNumber [0, 2];
		}
		if (timeNumber [0, 3] != timeNumber [1, 3]) {
			SetNumObj (4, timeNumber [0, 3]);
			timeNumber [1, 3] = timeNumber [0, 3];
		}
	}

	public void AllReStart(){
		isGameOver = false;
		maxTime = 61f;
		// Clearing the level lets HardState raise difficulty again from level 1 in the new round.
		nowHardState = 0;

		allData.AllReStart ();
		scoreControl.AllReStart ();
	}

	void HardState(int i){
		if (i <= nowHardState) {
			return;
		}

		allData.ChangeGameDifficulty (i);
		nowHardState = i;
	}
}
