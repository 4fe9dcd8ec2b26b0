/*
 * Drives an animated panda frame by frame. Update reads mouse clicks and timers, picks which
 * legacy Animation clip plays, and shows or hides props (bamboo, grass, balls, bottle, fart
 * particle) to match. The public action methods such as PandaDancing act at once when the panda is
 * idle; if it is asleep or off screen, they store a code in stateNum, and Update replays that
 * action when the wakeup or comeback timer finishes. A recordState machine steps through the
 * listen and speak clips, driven by keys or the notify methods, and setCanRecord tells
 * SystemPorting whether talking is allowed. PanelBonus flips the static canStartRecord.
 */
using UnityEngine;

public class PandaControl : MonoBehaviour {

	/// <summary>
	/// Static so other classes can switch it; it is read only where the panda falls back to idle,
	/// to decide whether to call setCanRecord(true).
	/// </summary>
	public static bool canStartRecord = true;

	//<!-- panda的动画变量-->
	//动画
	public Animation pandaAnimator;

	//竹子
	public GameObject bamboo;
	/// <summary>
	/// CloseGrass and OpenGrass index 0 and 1, so this needs at least two entries.
	/// </summary>
	public GameObject[] grass;
	//吃竹子时为了显示嘴里的遮挡用的
	public GameObject rightGrass;
	/// <summary>
	/// Hidden at 4.3 s and 9.8 s into eatbamboo, and shown again whenever eatbamboo is not playing.
	/// </summary>
	public GameObject leftGrass;
	//吃竹子的时长
	private float eatingTime;


	//触发的动画
	private int randomInt;

	//睡觉的时长,超过这个时长判定为睡觉，要加上深浅睡
	private float sleepTime;
	/// <summary>
	/// sleepTime is the idle threshold in seconds, 20 from Awake; sleepNowTime accumulates idle
	/// time and most interactions zero it.
	/// </summary>
	private float sleepNowTime;

	/// <summary>
	/// isSleep holds from wantsleep until PandaWakeup; isWakeup holds for the 1.1 s wake timer in
	/// Update.
	/// </summary>
	public bool isSleep;
	public bool isWakeup;
	private float wakeupTime;

	/// <summary>
	/// Deferred action code: 0 idle, 1 dance, 2 bamboo, 3 fart, 4 sing, 5 balls, 6 start listening,
	/// 7 bottle; consumed and reset to 0 after a wakeup or comeback.
	/// </summary>
	public int stateNum;//用来点击人物以后触发要发生的动作以及相关动作过了之后要解除的部分

	//睡觉区域
	public GameObject sleepArea;
	//根身体

	public GameObject root;
	public GameObject body;

	//鼠标点击位置
	private Vector3 mousePos;
	//找到所有的UI按钮
	private GameObject[] allButtons;


	//摔倒的变量
	private bool isFallDown;
	/// <summary>
	/// Head clicks counted within the windows below; reaching this count makes the panda fall.
	/// </summary>
	int fallMaxClick = 3;//最大点击次数
	float fallMaxTime = 6;
	//创建时间
	private float fallNowTime;
	//摔倒时的暂停时间
	private float fallDownPlayTime;
	/// <summary>
	/// The fall blocks other animation for this many seconds.
	/// </summary>
	private float fallDownPlayMaxTime = 7;
	private int fallClickTimes;//想要调整点击气泡的次数可以只调整这个/fallMaxClicketc

	//<!-- 音频和触发动画使用的变量-->

	//音效播放器的声音剪辑
	private AudioControl audioClick;

	//输液器
	public GameObject bottle;

	//控制熊猫不再animator搜索状态时重新开始
	private bool isWillRun = true;
	//<!-- 玩球使用的变量-->
	public GameObject[] balls = new GameObject[3];

	//玩球
	private bool isBeginPlayballs;
	/// <summary>
	/// Counts playballsmid replays; the third ends the ball sequence.
	/// </summary>
	private int playballsTimes;

	//<!-- Recorder使用的变量-->

	private float beginRcdTime;
	/// <summary>
	/// Recording state: 0 none, 1 listenbegin lead-in, 2 listening, 3 listenend before speak.
	/// </summary>
	private float endRcdTime;
	private int recordState;
	private bool canRecord;
	private bool isPlaySpeak;


	//开始跑走动画，屏幕控制
	public bool isPandaAwayScreen = false;
	/// <summary>
	/// willRunawayTime counts idle time toward runaway, runawayTime counts time in runaway toward
	/// off screen, comebackTime counts time in comeback.
	/// </summary>
	private float willRunawayTime;//跳出idle动画的时间
	private float comebackTime;//返回动画播放的时间
	private float runawayTime;//跑出画面的时间
	private bool inComebacking;//是否开始回来

	//转盘相关的变量
	public GameObject panelSpin;
	/// <summary>
	/// Its isPanelShow blocks the sleep countdown and comeback clicks.
	/// </summary>
	private PanelSpin turntablePanel;
	//一些放屁相关的变量
	public GameObject fartParticleClone;
	private GameObject fartParticle;
	//生成位置
	Vector3 fartParticlePos = new Vector3 (9385.45f, 4443.38f, -29337.59f);
	/// <summary>
	/// Ensures only one particle is spawned per fart clip.
	/// </summary>
	private bool isFartingPtc;
	private float farttime;

	//声音控制
	public GameObject audioObj;
	
	// Use this for initialization
	void Awake () {
		
		//动画
		pandaAnimator = GetComponent<Animation>();
		// Props start hidden; Update hides them again whenever their clip is not playing.
		CloseGrass();
		CloseBottle();
		
		//睡觉相关的初始化
		sleepTime = 20;
		sleepNowTime = 0;
		wakeupTime = 0;
		isSleep = false;
		isWakeup = false;
		
		stateNum = 0;
		
		//根身体初始默认的Activity开启
		body.SetActive(true);
		//声音播放的
		audioClick = audioObj.GetComponent<AudioControl>();
		
		//转盘代码相关的
		turntablePanel = panelSpin.GetComponent<PanelSpin>();
		
		//初始化播入进屏幕的动作，包括动画和例子
		pandaAnimator.Play("comeback");
		// Starts with the comeback entrance clip and its sound.
		audioClick.PlaySound(19);
	}
	/// <summary>
	/// The sleep area's z controls which clicks hit it: -0.5 normally, -1.5 while asleep.
	/// </summary>
	void Start () {
		//初始化睡觉区域的位置，用移动它的方式控制响应范围
		sleepArea.transform.localPosition = new Vector3(-3.6f, -1.46f, -0.5f);
	}
	
	// Update is called once per frame
	void Update () {

		// Speak has ended, so BreakSpeak runs and the flag is cleared.
		if (!pandaAnimator.IsPlaying("speak") && isPlaySpeak) {
			BreakSpeak();
			isPlaySpeak = false;
		}
		
		if (isPlaySpeak && !pandaAnimator.IsPlaying("speak")) {
			pandaAnimator.Play("speak");
		}
		
		//fart的解决粒子特效和动画播放
		if (pandaAnimator.IsPlaying("fart")) {
			// The particle is spawned once, 1.2 s into fart, turned 180 degrees around z, and
			// destroyed after 0.7 s; the else branch clears it if the clip is cut short.
			farttime += Time.deltaTime;
			if (farttime > 1.2f && !isFartingPtc) {
				fartParticle = Instantiate (fartParticleClone, fartParticlePos, Quaternion.identity)as GameObject;
				fartParticle.transform.rotation = Quaternion.Euler(0, 0, 180);
				Destroy (fartParticle, 0.7f);
				isFartingPtc = true;
			}
		} else if (isFartingPtc) {
			//当退出的时候如果要重复播出来要重置为初始值
			if (fartParticle != null) {
				Destroy (fartParticle);
			}
			isFartingPtc = false;
		}

		//吃竹子效果时间轨
		if (pandaAnimator.IsPlaying("eatbamboo")) {
			// Mouth grass is hidden at 4.3 s, then at 9.8 s.
			eatingTime += Time.deltaTime;
			if (eatingTime >= 4.3f) {
				rightGrass.SetActive(false);
			}if (eatingTime >= 9.8f) {
				leftGrass.SetActive(false);
			}
		} else {
			// Outside eatbamboo, the mouth grass is made visible again but the bamboo and grass
			// props are hidden, and the timeline restarts from 0.
			rightGrass.SetActive(true);
			leftGrass.SetActive(true);
			CloseBamboo();
			CloseGrass();
			eatingTime = 0;
		}
		
		
		//摔倒了控制
		if (isFallDown) {
			//防止摔倒了打断之后时间轨数据变动
			sleepNowTime = 0;
			wakeupTime = 0;
			//停止所有的UI动作(主要用来防止，摔倒时，被正好浪费的点球杆的UI一带动面板落下，影响到Panda)
			DisableAllButton();
			//为了防止他去调用别的动画，加了个判断
			if (!pandaAnimator.IsPlaying("falldown")) {
				// The IsPlaying check makes falldown and its sound start once, not on every frame.
				pandaAnimator.Play ("falldown");
				setCanRecord(false);
				audioClick.PlaySound(14);
			}
			// After 7 s the fall ends; UnDisableAllButton also zeroes each BarControl.NowTime.
			fallDownPlayTime += Time.deltaTime;
			//当播放完动画，解除下面其他动画的屏蔽状态
			if (fallDownPlayTime >= fallDownPlayMaxTime) {//需要放到Inspector可设置控制
				fallDownPlayTime = 0;
				isFallDown = false;
				//重新开Button开启UI响应功能
				UnDisableAllButton();
			}
		}
		//为了防止摔倒中，下面的动画被播放
		if (!isFallDown) {
			// fallNowTime runs even without clicks. At 2 s, a count of 0 or 1 is cleared; at 6 s,
			// any count is cleared. For example, clicks at 2.5, 3 and 4 s reach 3. The click
			// branch below increments the count, so the fall is detected here on the next frame.
			fallNowTime += Time.deltaTime;
			
			//如果过了两秒只摔了一次，就算没点中，剩下的清除
			if (fallNowTime >= 2 && fallClickTimes <= 1) {
				//指的只有一下
				fallNowTime = 0;
				fallClickTimes = 0;
			}
			//三秒计数，一定时间达到最大点击设计次数也马上摔倒，防止因为长时间拖拉而没有被点击次数被点到达到摔倒
			if (fallNowTime >= fallMaxTime) {
				fallNowTime = 0;
				fallClickTimes= 0;
			}
			
			if (fallClickTimes >= fallMaxClick) {
				isFallDown = true;
				fallNowTime = 0;
				fallClickTimes = 0;
			}
			//以下的动画放到沙发的判定里面，如果摔倒的防止熊猫被这个动画覆盖，同时防止他去调用别的动画
			//睡觉的时候熊猫翻一翻
			if (isSleep && !(pandaAnimator.IsPlaying("wantsleep"))) {
				//为了防止他去调用别的动画，加了个判断
				if (!(pandaAnimator.IsPlaying("sleep"))) {
					// While asleep, sleep is replayed whenever it stops.
					pandaAnimator.Play ("sleep");
					setCanRecord(false);
					audioClick.IsPlay13(true);
				}
				//点击睡觉区域唤醒
				if (Input.GetMouseButtonDown(0)) {
					// Only a hit on SleepArea (code 7) wakes the panda; the wake timer then
					// replays whatever stateNum holds.
					mousePos = Input.mousePosition;
					if (IsClickBody(mousePos) == 7) {
						ResetPlayballsData();
						sleepNowTime = 0;
						audioClick.IsPlay13(false);
						PandaWakeup();
						//将睡觉区域恢复到正常大小
						sleepArea.transform.localPosition = new Vector3(-3.6f, -1.46f, -0.5f);
					}
				}
			}
			
			//开始时候熊猫需要播放的动画
			if (!pandaAnimator.isPlaying) {
				// Any finished clip falls back to idle, which is also where recording is
				// re-allowed.
				pandaAnimator.Play("idle");
				//如果开了允许录制的开关，只要熊猫进入idle就说明可以录制了
				if (canStartRecord) {
					setCanRecord(true);
				}
			}
			
			//跳出idle动画的判定，不再是IsPlaying判定
			if (isWillRun && pandaAnimator.IsPlaying("idle")) {
				// isWillRun is never set back to true, so runaway happens at most once, after 20 s
				// of idle without speaking.
				willRunawayTime += Time.deltaTime;
				if (willRunawayTime > 20 && !(isPlaySpeak)) {
					pandaAnimator.Play("runaway");
					setCanRecord(false);
					audioClick.PlaySound(20);
					//设计的一旦这个状态完成了后面不再走了
					isWillRun = false;
				}
			}
			
			//跑出屏幕的动画
			if (pandaAnimator.IsPlaying("runaway")) {
				// After 4 s in runaway, the panda counts as off screen.
				runawayTime += Time.deltaTime;
				if (runawayTime > 4) {
					isPandaAwayScreen = true;
				}
			}
			
			//返回屏幕的控制
			if (Input.GetMouseButtonDown(0) && isPandaAwayScreen && !(turntablePanel.isPanelShow)) {
				// Only clicks below screen y 1080 bring it back, and none while the turntable
				// panel shows.
				if (Input.mousePosition.y < 1080) {
					inComebacking = true;
					willRunawayTime = 0;
					runawayTime = 0;//这个时候需求重新计时
				}
			}
			//返回的动画
			
			if (inComebacking) {
				// The comeback clip starts once; after 0.5 s the off-screen flags are cleared and
				// the deferred stateNum action runs, where case 6 starts the listen sequence.
				comebackTime += Time.deltaTime;
				if (!pandaAnimator.IsPlaying("comeback")) {
					pandaAnimator.Play("comeback");
					setCanRecord(false);
					audioClick.PlaySound(19);
				}
				
				//为了不让comeback条件进的太早没有解除isPandaAwayScreen所以加了这个时间判定
				if (comebackTime > 0.5f) {
					comebackTime = 0;
					inComebacking = false;
					isPandaAwayScreen = false;
					switch (stateNum) {
					case 0:
						pandaAnimator.Play("idle");
						//因为这个状态继续的机制是由自播放开始的，所以到这里精灵会进入idle是开始播放也就是可以录制的开始时间
						if (canStartRecord) {
							setCanRecord(true);
						}
						break;
					case 1:
						PandaDancing();
						break;
					case 2:
						PandaEatbamboo();
						break;
					case 3:
						PandaFart();
						break;
					case 4:
						PandaSinging();
						break;
					case 5:
						PandaPlayballs();
						break;
					case 6:
						recordState = 1;
						break;
					case 7:
						PandaFeedBottle();
						break;
					default:
						break;
					}
					stateNum = 0;
				}
			}
			//如果派奖机出现说明活动还在进行，所以不允许进入睡眠，重置时间
			if (turntablePanel.isPanelShow) {
				// The sleep timer is held at zero while the turntable panel shows.
				sleepNowTime = 0;
			}
			//睡觉的判断
			if (pandaAnimator.IsPlaying("idle") && !(isWillRun)) {
				// The countdown runs only once isWillRun is false, that is, after the runaway;
				// after 20 s of idle the panda plays wantsleep and the sleep area shrinks.
				sleepNowTime += Time.deltaTime;
				
				if (sleepNowTime >= sleepTime) {
					pandaAnimator.Play("wantsleep");
					setCanRecord(false);
					audioClick.PlaySound(12);
					sleepNowTime = 0;
					isSleep = true;
					
					//将睡眠区域变小，准确点击
					sleepArea.transform.localPosition = new Vector3(-3.6f, -1.46f, -1.5f);
				}
			}
			
			//有些动作醒来后继续播放，但是有些不继续要把相应的值恢复初始
			if (isWakeup) {
				// After 1.1 s of wakeup, the same deferred-action switch as comeback runs.
				wakeupTime += Time.deltaTime;
				//else switch判定
				if (wakeupTime >= 1.1) {
					wakeupTime = 0;
					//进入这里说明已经醒了，修改状态值
					sleepNowTime = 0;
					isWakeup = false;
					
					//将睡眠区域还原回来
					sleepArea.transform.localPosition = new Vector3(-3.6f, -1.46f, -0.5f);
					switch (stateNum) {
					case 0:
						pandaAnimator.Play("idle");
						if (canStartRecord) {
							setCanRecord(true);
						}
						break;
					case 1:
						PandaDancing();
						break;
					case 2:
						PandaEatbamboo();
						break;
					case 3:
						PandaFart();
						break;
					case 4:
						PandaSinging();
						break;
					case 5:
						PandaPlayballs();
						break;
					case 6:
						recordState = 1;
						break;
					case 7:
						PandaFeedBottle();
						break;
					default:
						break;
					}
					stateNum = 0;
				}
			}
			Debug.Log("############################GetMouseButtonDown has change!"+isWakeup+isPandaAwayScreen);
			//点击熊猫，播放动作,GetMouseButtonDown不能放到其他的里层里,而且要放到下层的外面层#############################
			if (Input.GetMouseButtonDown(0) && !(isWakeup) && !(isPandaAwayScreen)) {
				//点击熊猫的时候，如果有动作抢占，需要调用下面的解除。
				Debug.Log("############################GetMouseButtonDown has change!");
				// Any running recording is cancelled before the click is handled.
				makeSureRecordState();
				mousePos = Input.mousePosition;
				if (!(isSleep)) {
					int whichBodyClick = IsClickBody(mousePos);
					// 0–7 means a body part or the sleep area was hit; 88 means a miss or an
					// unmapped collider.
					if (whichBodyClick <= 7) {
						//对睡觉时候唤醒的数据处理
						sleepNowTime = 0;
						willRunawayTime = 0;
					}
					// Hits on parts 0–6 stop the current clip and cancel ball play; a sleep-area
					// hit or a miss leaves them running.
					if ((whichBodyClick != 7) && (whichBodyClick != 88)) {
						//你点了身体别的部位，就会不再去响应第七个‘玩球’之后的动画，如果不点，它会反复点下去，一直到Play结束后去另一个方向
						ResetPlayballsData();
						pandaAnimator.Stop();
					}
					switch(whichBodyClick) {
						//头部
					case 0:
						pandaAnimator.Play("clickhead");
						setCanRecord(false);
						fallClickTimes ++;
						// The click that reaches fallMaxClick plays no sound here; the fall plays
						// its own sound on the next frame.
						if (fallClickTimes >= fallMaxClick)  {
						} else {
							audioClick.PlaySound(5);
						}
						break;
						//右脸
					case 1:
						pandaAnimator.Play("clickrightface");
						setCanRecord(false);
						audioClick.PlaySound(6);
						break;
						//左脸
					case 2:
						pandaAnimator.Play("clickleftface");
						setCanRecord(false);
						audioClick.PlaySound(7);
						break;
						//右手
					case 3:
						pandaAnimator.Play("clickrighthand");
						setCanRecord(false);
						audioClick.PlaySound(9);
						break;
						//左手
					case 4:
						pandaAnimator.Play("clicklefthand");
						setCanRecord(false);
						audioClick.PlaySound(8);
						break;
						//脚部
					case 5:
						pandaAnimator.Play("jump");
						setCanRecord(false);
						audioClick.PlaySound(11);
						break;
						//肚子
					case 6:
						pandaAnimator.Play("clicktummy");
						setCanRecord(false);
						audioClick.PlaySound(10);
						break;
					default:
						break;
					}
				}
			}
		}
		//用在跳完，过了一帧为了解除动画互相抢占的，同一时间只能执行一个动画
		//被点击的第七个位置玩球
		if (isBeginPlayballs && !(pandaAnimator.IsPlaying("playballsbegin")) && !(pandaAnimator.IsPlaying("playballsmid"))) {
			// After playballsbegin, each time no ball clip is playing, mid replays and the counter
			// rises. The first two mids run fully; on the third, playballsend replaces mid in the
			// same frame.
			pandaAnimator.Play("playballsmid");
			setCanRecord(false);
			playballsTimes ++;
			if (playballsTimes == 3) {
				ResetPlayballsData();
				pandaAnimator.Play("playballsend");
				setCanRecord(false);
			}
		}
		//防止其他动画播放的时候，乒乓球出现
		if (!(pandaAnimator.IsPlaying("playballsbegin")) && !(pandaAnimator.IsPlaying("playballsmid")) && !(pandaAnimator.IsPlaying("playballsend"))) {
			// Balls show only during the three ball clips.
			CloseBalls();
		}
		//除了打针的来防止显示错误
		if (!(pandaAnimator.IsPlaying("feedbottle"))) {
			CloseBottle();
		}
		//测试录制的效果的代码段，安卓的替换
		
		if (Input.GetKeyDown(KeyCode.I)) {
			// Keys I, O and P drive the recording flow by hand.
			BeginRecord();
		}
		if (Input.GetKeyDown(KeyCode.O)) {
			EndRecord();
		}
		if (Input.GetKeyDown(KeyCode.P)) {
			PlayRecordOver();
		}
		
		//真实情况应该是从ndk上获得的回调信息，因为这些函数在普通的function里面只能一瞬间走过，所以加了声明而已
		if (recordState == 1) {
			// In state 1, listenbegin starts on the first frame; after 0.6 s the state moves to 2
			// and StartAndroidRecord runs.
			if (beginRcdTime == 0) {
				pandaAnimator.Play("listenbegin");
			}
			beginRcdTime += Time.deltaTime;
			if (beginRcdTime >= 0.6f) {
				beginRcdTime = 0;
				recordState = 2;
				StartAndroidRecord();
			}
		}
		// Listening loops while state 2 lasts.
		if (recordState == 2 && !(pandaAnimator.IsPlaying("listening"))) {
			pandaAnimator.Play("listening");
		}
		//真实情况应该是从ndk上获得的回调信息，因为这些函数在普通的function里面只能一瞬间走过，所以加了声明而已
		if (recordState == 3 ) {
			// In state 3, listenend plays; after 0.4 s the state returns to 0 and PlayRecord
			// starts speak.
			if (endRcdTime == 0) {
				pandaAnimator.Play("listenend");
			}
			endRcdTime += Time.deltaTime;
			if (endRcdTime >= 0.4f) {
				endRcdTime = 0;
				recordState = 0;
				PlayRecord();
			}
		}
	}
	void LateUpdate () {
		// If recordState is nonzero but none of the listen or speak clips play, another clip took
		// over, so recording is reset.
		if (!(pandaAnimator.IsPlaying("listenbegin")) && !(pandaAnimator.IsPlaying("listening")) && !(pandaAnimator.IsPlaying("listenend")) && !(pandaAnimator.IsPlaying("speak")) && recordState > 0) {
			ResetRecordData();
			BreakRecord();
		}
	}
	
	/// <summary>
	/// Stores the flag and reports it to SystemPorting at once.
	/// </summary>
	public void setCanRecord(bool bCan) {
		canRecord = bCan;
		isCanRecordNow(canRecord);
	}
	
	
	
	
	//当点击对熊猫授权操作的时候要makesureRecordset，判定这个是因为终止你的录制就会要调用到C++端的东西，所以需要这样操作
	public void makeSureRecordState () {
		Debug.Log("###########notifyEndRecord = " + recordState);
		// A nonzero state is cancelled: talking is refused, the state goes to 0, and
		// PlayRecordOver stops every clip.
		if (recordState != 0) {
			SystemPorting.notifyCanNotTalk();
			recordState = 0;
			PlayRecordOver();
		}
		
	}
	//跳舞
	public void PandaDancing() {
		// The action methods share one pattern: when asleep, wake first and replay after 1.1 s;
		// when off screen, come back and replay after 0.5 s; otherwise stop the current clip, zero
		// the timers and play.
		makeSureRecordState();
		//玩球重置
		ResetPlayballsData();
		//判定参考三：1.sleepAreaisOver不行(因为不知道为什么有的点击会被检测到消失，貌似是动画的问题)2.是通过ISSleep判定的
		if (isSleep) {
			//防止醒来只有一瞬间之后被别的动画覆盖
			stateNum = 1;
			PandaWakeup();
		}else if (isPandaAwayScreen) {
			//返回
			inComebacking = true;
			stateNum = 1;
		} else {
			pandaAnimator.Stop();
			willRunawayTime = 0;
			runawayTime = 0;
			sleepNowTime = 0;
			pandaAnimator.Play("dancing");
			setCanRecord(false);
			audioClick.PlaySound(0);
		}
	}
	//吃竹子
	public void PandaEatbamboo(){
		makeSureRecordState();
		//玩球重置
		ResetPlayballsData();
		//判定参考三：1.sleepAreaisOver不行(因为不知道为什么有的点击会被检测到消失，貌似是动画的问题)2.是通过ISSleep判定的
		if (isSleep) {
			//防止醒来只有一瞬间之后被别的动画覆盖
			stateNum = 2;
			PandaWakeup();
		} else if (isPandaAwayScreen) {
			//返回
			inComebacking = true;
			stateNum = 2;
		} else {
			//主要用来解决重复播放的问题，如果首次播会发生Bug，重复强制显示在第二次会表现不明显
			rightGrass.SetActive(true);
			leftGrass.SetActive(true);
			eatingTime = 0;
			pandaAnimator.Stop();
			OpenGrass();
			OpenBamboo();
			sleepNowTime = 0;
			willRunawayTime = 0;
			runawayTime = 0;
			
			pandaAnimator.Play("eatbamboo");
			setCanRecord(false);
			audioClick.PlaySound(1);
		}
	}
	//放屁(粒子效果自己实现)  (ParticleFart)
	public void PandaFart () {
		
		makeSureRecordState();
		//玩球重置
		ResetPlayballsData();
		//判定参考三：1.sleepAreaisOver不行(因为不知道为什么有的点击会被检测到消失，貌似是动画的问题)2.是通过ISSleep判定的
		if (isSleep) {
			//防止醒来只有一瞬间之后被别的动画覆盖
			stateNum = 3;
			PandaWakeup();
		} else if (isPandaAwayScreen) {
			//返回
			inComebacking = true;
			stateNum = 3;
		} else {
			pandaAnimator.Stop();
			sleepNowTime = 0;
			willRunawayTime = 0;
			runawayTime = 0;
			farttime = 0;
			//防止模型跑了，粒子留在那的初始化
			if (fartParticle != null) {
				Destroy(fartParticle);
			}
			//给这个用来判定是否生成过特定粒子效果有利于循环之意的重置工作
			isFartingPtc = false;
			
			pandaAnimator.Play("fart");
			setCanRecord(false);
			audioClick.PlaySound(2);
		}
	}
	//唱歌
	public void PandaSinging () {
		makeSureRecordState();
		//玩球重置
		ResetPlayballsData();
		//判定参考三：1.sleepAreaisOver不行(因为不知道为什么有的点击会被检测到消失，貌似是动画的问题)2.是通过ISSleep判定的
		if (isSleep) {
			//防止醒来只有一瞬间之后被别的动画覆盖
			stateNum = 4;
			PandaWakeup();
		} else if (isPandaAwayScreen) {
			//返回
			inComebacking = true;
			stateNum = 4;
		} else {
			pandaAnimator.Stop();
			sleepNowTime = 0;
			willRunawayTime = 0;
			runawayTime = 0;
			pandaAnimator.Play("singing");
			setCanRecord(false);
			audioClick.PlaySound(4);
		}
	}
	//玩球
	public void PandaPlayballs () {
		
		makeSureRecordState();
		//玩球重置
		ResetPlayballsData();
		//判定参考三：1.sleepAreaisOver不行(因为不知道为什么有的点击会被检测到消失，貌似是动画的问题)2.是通过ISSleep判定的
		if (isSleep) {
			//防止醒来只有一瞬间之后被别的动画覆盖
			stateNum = 5;
			PandaWakeup();
		} else if (isPandaAwayScreen) {
			//返回
			inComebacking = true;
			stateNum = 5;
		} else {
			pandaAnimator.Stop();
			sleepNowTime = 0;
			willRunawayTime = 0;
			runawayTime = 0;
			OpenBalls();
			pandaAnimator.Play("playballsbegin");
			setCanRecord(false);
			// Enables the mid-loop in Update; the counter starts at 0 for this round.
			isBeginPlayballs = true;
			
			//每一次调用之前把设定的玩球数值重置
			playballsTimes = 0;
			audioClick.PlaySound(3);
		}
	}
	//输液
	public void PandaFeedBottle () {
		
		makeSureRecordState();
		//玩球重置
		ResetPlayballsData();
		//判定参考三：1.sleepAreaisOver不行(因为不知道为什么有的点击会被检测到消失，貌似是动画的问题)2.是通过ISSleep判定的
		if (isSleep) {
			//防止醒来只有一瞬间之后被别的动画覆盖
			stateNum = 7;
			PandaWakeup();
		} else if (isPandaAwayScreen) {
			//返回
			inComebacking = true;
			stateNum = 7;
		} else {
			pandaAnimator.Stop();
			sleepNowTime = 0;
			willRunawayTime = 0;
			runawayTime = 0;
			OpenBottle();
			pandaAnimator.Play("feedbottle");
			setCanRecord(false);
			
			audioClick.PlaySound(18);
		}
	}
	
	//醒来
	public void PandaWakeup () {
		// isSleep clears at once, so the sleep branch stops; isWakeup starts the 1.1 s timer that
		// replays stateNum.
		makeSureRecordState();
		//醒来的时候关闭打呼噜声音的播放器
		audioClick.IsPlay13(false);
		pandaAnimator.Play("wakeup");
		setCanRecord(false);
		audioClick.PlaySound(17);
		isWakeup = true;
		isSleep = false;
	}
	
	//用来重置玩球的初始数值,以防无限循环下去，停止不下来
	public void ResetPlayballsData() {
		isBeginPlayballs = false;
		playballsTimes = 0;
	}
	
	private void CloseBalls () {
		// Needs at least three balls.
		for (int i = 0; i < 3; i++) {
			balls[i].SetActive(false);
		}
	}
	private void OpenBalls() {
		for (int i = 0; i < 3; i++) {
			balls[i].SetActive(true);
		}
	}
	
	private void CloseBamboo () {
		bamboo.SetActive(false);
	}
	
	private void OpenBamboo () {
		bamboo.SetActive(true);
	}
	
	private void CloseGrass () {
		for (int i = 0; i < 2; i++) {
			grass[i].SetActive(false);
		}
	}
	
	private void OpenGrass () {
		for (int i = 0; i < 2; i++) {
			grass[i].SetActive(true);
		}
	}
	
	
	private void CloseBottle () {
		bottle.SetActive(false);
	}
	
	private void OpenBottle() {
		bottle.SetActive(true);
	}
	
	
	/// <summary>
	/// Raycasts from the main camera and maps the hit collider's GameObject name to a code 0–7; no
	/// hit leaves hitName null, which falls to default and returns 88.
	/// </summary>
	int IsClickBody (Vector3 pos) {
		int whichBody = 88;
		Ray ray = Camera.main.ScreenPointToRay(pos);
		RaycastHit hit;
		string hitName = null;
		if (Physics.Raycast(ray,out hit)) {
			hitName = hit.collider.gameObject.name;
		}
		Debug.Log("############################hitName " + hitName);
		switch (hitName) {
		case "Head":
			whichBody = 0;
			break;
		case "RightFace":
			whichBody = 1;
			break;
		case "LeftFace":
			whichBody = 2;
			break;
		case "RightHand":
			whichBody = 3;
			break;
		case "LeftHand":
			whichBody = 4;
			break;
		case "Leg":
			whichBody = 5;
			break;
		case "Tummy":
			whichBody = 6;
			break;
		case "SleepArea":
			whichBody = 7;
			break;
			
		default:
			break;
		}
		return whichBody;
	}
	
	
	public void DisableAllButton () {
		// Searches by tag on every call; each object tagged Button needs a Button component.
		allButtons = GameObject.FindGameObjectsWithTag("Button");
		foreach (GameObject go in allButtons) {
			go.GetComponent<UnityEngine.UI.Button>().interactable = false;
		}
	}
	public void UnDisableAllButton () {
		allButtons = GameObject.FindGameObjectsWithTag("Button");
		foreach (GameObject go in allButtons) {
			go.GetComponent<UnityEngine.UI.Button>().interactable = true;
			// Each tagged object also needs a BarControl here.
			go.GetComponent<BarControl>().NowTime = 0;
		}
	}
	
	
	//录音部分
	private void ResetRecordData() {
		isPlaySpeak = false;
		recordState = 0;
		beginRcdTime = 0;
		endRcdTime = 0;
	}
	//in here you realize this function just in Android！
	public void StartAndroidRecord() {
	}
	
	//终止录制
	
	public void BreakRecord() {
		Debug.Log("Recording Break");
	}
	public void BreakSpeak() {
		Debug.Log(" Speaking Break");
	}
	
	//告诉Android端是否可以录制，不要把能和不能弄反了
	public void isCanRecordNow (bool isCanOrNot) {
		// true notifies only when the panda is not speaking; false always notifies.
		if (isCanOrNot) {
			if (!(isPlaySpeak)) {
				Debug.Log("Panda can record now!");
				SystemPorting.notifyCanTalk();
			}
		} else {
			Debug.Log("Panda can't record now!");
			SystemPorting.notifyCanNotTalk();
		}
	}
	

	public void notifyLoudSoundBegin (string param) {
		Debug.Log ("notifyLoudSoundBegin");
		// Loud sound is ignored while the panda is speaking.
		if (!(isPlaySpeak)){
			BeginRecord();
		}
	}
	public bool BeginRecord() {
		Debug.Log ("############BeginRecord");
		// 熊猫处于idle状态时才可以录制
		if (pandaAnimator.IsPlaying("idle")) {
			Debug.Log ("##########idle");
			recordState = 1;
			//异步线程中的还是有问题，不稳定才加了这个
			ResetPlayballsData();
			sleepNowTime = 0;
			return true;
		} else {
			return false;
		}
	}
	
	public void notifyEndRecord (string param) {
		Debug.Log ("notifyEndRecord");
		isCanRecordNow(false);
		EndRecord();
	}
	
	public void EndRecord() {
		// Acts only in state 2; listenend starts here and restarts on the next frame, because
		// endRcdTime is 0.
		if (recordState == 2) {
			pandaAnimator.Play("listenend");
			recordState = 3;
		}
	}
	//放音
	public void PlayRecord() {
		Debug.Log("come PlayRecord() ");
		// Update watches isPlaySpeak and calls BreakSpeak when speak ends.
		pandaAnimator.Play("speak");
		isPlaySpeak = true;
	}
	
	
	public void notifyPlayRecordOver (string param) {
		Debug.Log ("notifyPlayRecordOver");
		isCanRecordNow(true);
		PlayRecordOver();
	}
	
	public void PlayRecordOver()
	{
		Debug.Log(" Play Record  Over");
		// Stop halts every clip, so Update plays idle on the next frame.
		pandaAnimator.Stop();
		isPlaySpeak = false;
	}
}
