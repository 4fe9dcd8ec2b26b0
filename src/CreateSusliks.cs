/*
 * Runs the whack-a-mole round. While play is on, Update spawns a suslik in a free cell of a 4×3
 * grid every createTime seconds and turns each click into a raycast hit test. A hit on a live
 * suslik swaps it for a short faint effect and adds 100 points. A miss or a click on an empty cell
 * costs 20 points and shows a minus effect. allSusliks is the grid state that spawner and hit test
 * both read and write. IsGameOver stops play and opens the end panel, and AllReStart resets the
 * counters and difficulty.
 */
using UnityEngine;

//松鼠游戏功能脚本
public class CreateSusliks : MonoBehaviour {
	public GameObject normalClone; //松鼠 预设体
	public GameObject faintClone; //松鼠燥晕特效预设
	public GameObject hammerClone; //锤子预设
	private GameObject hammer; //锤子实例化游戏物体
	public GameObject hammerParent; //Canvas
	/// <summary>
	/// One slot per cell, index = row*3 + column. A non-null entry marks the cell taken; once its
	/// object is destroyed, Unity's null check makes the cell free again.
	/// </summary>
	private GameObject[] allSusliks = new GameObject[12]; //实例化松鼠，用来阻止重复生成松鼠
	private Vector3[,] allPos = new Vector3[4,3]; //坐标矩阵
	public GameObject[] holeBoards = new GameObject[4]; //所有插槽Board，用来设置松鼠出现的各个位置
	private float createTime = 2; //松鼠创建时间
	private float nowCreateTime; //当前松鼠创建时间
	/// <summary>
	/// CreateOneSuslik spawns only while nowCreate is below this.
	/// </summary>
	private int maxCreate = 11; //插槽总数减1
	public int nowCreate; //当前松鼠数量
	private int index; //当前松鼠身份编号
	private bool isGameOver; //控制游戏是否继续创建松鼠
	public GameObject scoreObj; //数字动态效果通用数字脚本
	private SuslikScoreNums scoreControl;
	public GameObject effectObj; //松鼠游戏动态特效脚本
	private SuslikEffectNums effectControl;
	public GameObject panel; //松鼠游戏结束开关计时脚本
	private SuslikPanel panelControl;
	public GameObject AudioObj; //松鼠音频播放脚本
	private SuslikAudio audioControl;
	public GameObject AudioClickObj; //松鼠音频点击脚本
	private SuslikMouseClickAudio clickAudioControl;
	/// <summary>
	/// IsClickBody's result: BeHit's index for a hit, -1 for a miss, 88 when nothing counted was
	/// hit.
	/// </summary>
	private int mouseChooseIndex = -1; //当前鼠标点击松鼠编号
	
	/// <summary>
	/// Seconds before a spawned suslik is destroyed; 30% of it goes to DoChange.
	/// </summary>
	public float lifeTime = 3.5f; //松鼠生存时间
	

	// Use this for initialization
	private void Start () {
		this.scoreControl = this.scoreObj.GetComponent<SuslikScoreNums> (); //获取默认数字动态效果脚本
		this.effectControl = this.effectObj.GetComponent<SuslikEffectNums> (); //获取松鼠动态效果脚本
		this.panelControl = this.panel.GetComponent<SuslikPanel> (); //获取松鼠游戏结束开关脚本
		this.audioControl = this.AudioObj.GetComponent<SuslikAudio> (); //获取松鼠音频播放脚本
		this.clickAudioControl = this.AudioClickObj.GetComponent<SuslikMouseClickAudio> (); //获取松鼠音频点击脚本
		this.SetAllPos ();
	}
	
	// Update is called once per frame
	private void Update () {
		if (this.isGameOver == false) { //判断游戏是否继续开始
			this.nowCreateTime = this.nowCreateTime + Time.deltaTime;
			// Example: with createTime 2, a suslik appears about every 2 s. The timer resets to 0,
			// so any overshoot is dropped.
			if (this.nowCreateTime > this.createTime) { //判断是否可以继续创建松鼠
				this.nowCreateTime = 0;
				this.CreateOneSuslik(); //创建松鼠方法
			}

			if (Input.GetMouseButtonDown (0)) { 
				this.mouseChooseIndex = this.IsClickBody(Input.mousePosition); //当前鼠标点击松鼠编号
				// Only a non-negative value other than 88 reaches the faint effect.
				if (this.mouseChooseIndex >= 0 && this.mouseChooseIndex != 88) { 
					this.CreateFaint(this.mouseChooseIndex,this.allSusliks[this.mouseChooseIndex].transform.localPosition,this.allSusliks[this.mouseChooseIndex].transform.parent.transform); //动态效果方法
				}
			}
			
		}
		
		// Checked outside the isGameOver test, so Escape also works after the game ends.
		if (Input.GetKeyDown (KeyCode.Escape)) { //返回按钮
			Application.LoadLevel ("Panda_Level"); //读取精灵场景
		}
		
	}

	//设置坐标方法
	private void SetAllPos(){
		// Columns sit at x = -225, 0, 225. Rows step down 185 from y = 80, so row 3 is at 80 -
		// 3*185 = -475.
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 3; j++) {
				if(j==0){
					this.allPos[i,j] = new Vector3(-225,80-i*185,0);
				}
				if(j==1){
					this.allPos[i,j] = new Vector3(0,80-i*185,0);
				}
				if(j==2){
					this.allPos[i,j] = new Vector3(225,80-i*185,0);
				}
			}
		}
	}
	
	//实例化松鼠方法
	private void CreateOneSuslik(){
		if (this.nowCreate < this.maxCreate) {
			int i = 0;
			int j = 0;
			this.index = 0;
			// Draws random cells until a free one turns up; with every cell taken it would not
			// exit. Example: i = 2, j = 1 gives index 7.
			do{  
				i = Random.Range (0, 4);  
				j = Random.Range (0, 3);  
				this.index = i * 3 + j;
			}while (this.allSusliks [this.index] != null);  
			this.allSusliks[this.index] = Instantiate (this.normalClone, this.allPos[i,j], Quaternion.identity) as GameObject; //实例化松鼠
			// The new object is re-parented under its row's board, so scale and local position are
			// set again after SetParent.
			this.allSusliks[this.index].transform.SetParent(this.holeBoards[i].transform); //设置插槽
			this.allSusliks[this.index].transform.localScale = Vector3.one; //设置松鼠实例化预设体大小
			this.allSusliks[this.index].transform.localPosition = this.allPos [i, j]; //设置松鼠位置
			// With lifeTime 3.5, DoChange gets 1.05 s.
			this.allSusliks [this.index].GetComponent<SuslikOndestroy> ().DoChange (this.index, this.allPos [i, j], this.lifeTime * 0.3f); //设置松鼠耸起时间
			Destroy (this.allSusliks [this.index], this.lifeTime); //销毁松鼠游戏物体
			this.nowCreate++; //设置已生成松鼠数量
		}
	}
	
 	//松鼠离开方法
	private void NormalQuitSuslik(){
		this.nowCreate--; //设置已生成松鼠数量
	}

	//射线检验鼠标是否点击到松鼠方法
	private int IsClickBody(Vector3 pos){
		// 88 is returned unchanged when the ray hits nothing, and also when the hit suslik has no
		// SuslikOndestroy.
		int index = 88;
		Ray ray = Camera. main.ScreenPointToRay (pos); //准备一个射线，起点为手指的位置，方向为摄像机它指向的方向
		RaycastHit hit; //接受物体碰撞消息
		if (Physics.Raycast (ray, out hit)) { //发射射线

			//碰撞到游戏物体名称，获取物体声明为子物体碰撞，所以通过碰撞游戏物体序号配对创建的松鼠再获取松鼠身份编号
			if (hit.collider.gameObject.transform.parent.name != "Button_back") {
				int i = int.Parse (hit.collider.transform.name) - 1;
				this.NewCreateHammer(i);
				if (this.allSusliks [i] != null) {
					if (this.allSusliks [i].GetComponent<SuslikOndestroy> () != null) {
						// BeHit returning -1 counts as a miss: the miss sound plays and 20 points
						// are taken.
						index = this.allSusliks [i].GetComponent<SuslikOndestroy> ().BeHit ();
						if (index != -1) {
							this.clickAudioControl.PlayHitAudio(true);
						} else {
							this.clickAudioControl.PlayHitAudio(false);
							this.NewMouseMinusScore(i);
						}
					}
				} else {
					this.clickAudioControl.PlayHitAudio(false);
					index = -1;
					this.NewMouseMinusScore(i);
				}
			} else {
				index = 88;
			}

		}
		return index;
		
	}
	
	//创建锤子方法
	private void CreateHammer(Vector3 pos){
		// Maps a screen point onto a 720×1280 reference, stretching x by the aspect relative to
		// 0.5625. On a 1080×1920 screen the aspect is 1, so a click at (540, 960) lands at (360,
		// 640).
		float originAspect = 0.5625f;
		float aspect = (float)Screen.width / (float)Screen.height / originAspect;
		float przX = pos.x / Screen.width;
		float przY = pos.y / Screen.height;
		pos = new Vector3 (720 * aspect * przX, 1280 * przY, pos.z);
		if(this.hammer!=null){
			Destroy(this.hammer);
		}
		this.hammer = Instantiate (this.hammerClone, Vector3.zero, Quaternion.identity) as GameObject;
		this.hammer.transform.SetParent (this.hammerParent.transform);
		this.hammer.transform.localScale = Vector3.one;
		this.hammer.transform.localPosition = pos;
		Destroy (this.hammer,0.33f);
	}

	private void NewCreateHammer(int _index){
		// Recovers row and column from the index, so 7 gives i = 2, j = 1. The hammer goes 180
		// above that cell.
		int i = _index/3;
		int j = _index%3;
		Vector3 _pos = new Vector3(this.allPos[i,j].x,this.allPos[i,j].y + 180,this.allPos[i,j].z);
		// Only one hammer exists at a time; an earlier one is destroyed at once, and each lives
		// 0.33 s.
		if(this.hammer!=null){
			Destroy(this.hammer);
		}
		this.hammer = Instantiate (this.hammerClone, Vector3.zero, Quaternion.identity) as GameObject;
		this.hammer.transform.SetParent (this.hammerParent.transform);
		this.hammer.transform.localScale = Vector3.one;
		this.hammer.transform.localPosition = _pos;
		Destroy (this.hammer,0.33f);
	}
	
	//动态效果方法
	private void CreateFaint(int i, Vector3 pos, Transform _parent){
		// The plus effect sits 80 above the cell. The faint effect, shifted 18 left, takes the
		// same slot for 0.33 s, so the cell stays taken until it goes.
		this.AddScore (new Vector3(pos.x,pos.y + 80,pos.z));
		pos = new Vector3 (pos.x - 18, pos.y, pos.z);
		if (this.allSusliks [i] != null) {
			Destroy (this.allSusliks[i]);
		}
		this.allSusliks[i] = Instantiate (this.faintClone, pos, Quaternion.identity) as GameObject;
		this.allSusliks[i].transform.SetParent (_parent);
		this.allSusliks[i].transform.localScale = Vector3.one;
		this.allSusliks[i].transform.localPosition = pos;

		Destroy (this.allSusliks[i], 0.33f);
		this.audioControl.PlayAudio (0);
	}
	
	//游戏结束判断方法
	public void IsGameOver(bool isOver){
		this.isGameOver = isOver;
		// The end panel opens whatever isOver is.
		this.panelControl.OpenPanel ();
	}
	
	//游戏难度方法
	public void ChangeGameDifficulty(int hard){
		// Levels 1 to 5 shorten both lifetime and spawn interval; level 5 spawns every 0.2 s with
		// 1.5 s lives. Other values change nothing, and susliks already spawned keep their
		// scheduled destruction.
		switch (hard) {
		case 1:
			this.lifeTime = 3f;
			this.createTime = 1f;
			break;
		case 2:
			this.lifeTime = 2.5f;
			this.createTime = 0.8f;
			break;
		case 3:
			this.lifeTime = 2.2f;
			this.createTime = 0.6f;
			break;
		case 4:
			this.lifeTime = 2f;
			this.createTime = 0.4f;
			break;
		case 5:
			this.lifeTime = 1.5f;
			this.createTime = 0.2f;
			break;
		default:
			break;
		}
	}
	
	//动态效果gaima 数字变化方法
	private void AddScore(Vector3 pos){
		this.scoreControl.ChangeScore (100);
		this.effectControl.CreateAddEffect (pos);
	}

	//鼠标误点松鼠降低数值
	private void MouseMinusScore(Vector3 pos){
		float originAspect = 0.5625f;
		float aspect = (float)Screen.width / (float)Screen.height / originAspect;
		float przX = pos.x / Screen.width;
		float przY = pos.y / Screen.height;
		pos = new Vector3 (720 * aspect * przX, 1280 * przY, pos.z);
		this.scoreControl.ChangeScore (-20);
		this.effectControl.CreateMouseMinusEffect (pos);
	}

	private void NewMouseMinusScore(int _index){
		int i = _index/3;
		int j = _index%3;
		// The minus effect appears 120 above the missed cell.
		Vector3 _pos = new Vector3(this.allPos[i,j].x,this.allPos[i,j].y + 120,this.allPos[i,j].z);
		this.scoreControl.ChangeScore (-20);
		this.effectControl.CreateMouseMinusEffect (_pos);
	}
	
	//动态效果数字变化方法
	public void MinusScore(Vector3 pos){
		this.scoreControl.ChangeScore (-20);
		// Uses the given position as is, with no screen conversion.
		this.effectControl.CreateMinusEffect(pos);
	}
	
	//变量重置方法
	public void AllReStart(){
		// Restores the field defaults of 3.5 s and 2 s, but leaves allSusliks as it is, so cells
		// still held stay taken.
		this.isGameOver = false;
		this.nowCreate = 0;
		this.nowCreateTime = 0;
		this.lifeTime = 3.5f;
		this.createTime = 2f;
	}

}
