/*
 * Each function button carries this component. A click calls BarActive. BarActive enables the
 * component, zeroes its timer, disables the timers of all other tagged buttons, and picks a
 * duration by button name. It then charges stamina through NumControl.LosePower, or 100 coins, and
 * starts the matching PandaControl action. Update then counts NowTime, and once UseTime has passed
 * it gives focus back to resetButton and disables itself again. So a timer runs only between a
 * click and the end of its action.
 */
using UnityEngine;
using UnityEngine.UI;

//F1.0版功能按钮控制其他各功能脚本和Panda脚本
public class BarControl : MonoBehaviour {

	public GameObject panda; //Panda模型
	/// <summary>
	/// Seconds the chosen action holds focus. BarActive sets it per button, and sets it to 0 when
	/// the action could not be paid for.
	/// </summary>
	public float UseTime; //功能时长
	public float NowTime; //功能已过时间
	public GameObject resetObj; //设置平台功能按钮为首选按钮
	private Button resetButton; //平台功能按钮同类组建
	private string objName; //本按钮名称
	private GameObject[] allButtons; //所有 功能按钮
  

	/// <summary>
	/// Set by BarActive; Update compares NowTime with UseTime only while this is true.
	/// </summary>
	private bool isClick; //计时控制
	public GameObject numObj; //体能条
	private NumControl numControl; 
	public GameObject otherAudioObj; //解释音
	private OtherAudioControl otherAudio;
	public GameObject audioObj; //提示音
	private AudioControl audioClick;
	public GameObject goldObj; //金币
	private GoldNumControl goldControl;


	//初始化该游戏物体的本地化控制工具、体能条控制脚本、解释音控制脚本、提示音控制工具、金币数控制工具
	private void Awake(){
		this.NowTime = 0; //初始化已过时长
		this.resetButton = this.resetObj.GetComponent<Button> (); //获取该游戏物体的平台按钮组建
		this.numControl = this.numObj.GetComponent<NumControl> (); //获取体能条控制脚本
		this.otherAudio = this.otherAudioObj.GetComponent<OtherAudioControl> (); //获取解释音控制脚本
		this.audioClick = this.audioObj.GetComponent<AudioControl> (); //获取提示音控制工具
		this.goldControl = this.goldObj.GetComponent<GoldNumControl> (); //获取金币数控制工具
	}

	private void Start(){
		// The component starts disabled, so Update runs only after BarActive turns it on.
		this.GetComponent<BarControl>().enabled = false; //关闭该游戏物体的功能按钮
	}


	//每帧判断 如果该功能不是首选功能则点击当前该功能，点击后开始计时
	private void Update(){
		this.NowTime = this.NowTime + Time.deltaTime;
		if (this.isClick == true) {
			// Example: after the dancing button UseTime is 4.1, so about 4.1 s later focus returns
			// to resetButton. With UseTime 0 after a failed payment, this fires on the next frame.
			if (this.NowTime >= this.UseTime) {
				this.NowTime = 0;
				this.isClick = false;
				this.resetButton.Select ();
				this.GetComponent<BarControl> ().enabled = false;
			}
		}
	}

	//平台功能方法
	public void BarActive(){
		this.GetComponent<BarControl> ().enabled = true; //打开当前功能按钮
		// The switch below is keyed on the GameObject name, so a renamed button falls to the
		// default branch.
		this.objName = this.transform.name; //获取们当前功能名称
		// Every object tagged Button must carry a BarControl, because each one's timer is zeroed
		// and disabled here.
		this.DisableAllButtonActive (); //调用关闭荧光描边方法
		this.GetComponent<BarControl> ().NowTime = 0; //将点击时当前时间初始化为0
		this.isClick = true;
		int useNum = 0; //该功能消耗的体力
		switch(objName){
			case "Button_more": //更多按钮
				this.UseTime = 3f; //获取当前功能时长
				SystemPorting.openMore (); //调用精灵SDK更多按钮
				PandaControl.canStartRecord = false;
				this.audioClick.PlaySound (16); //返回按钮提示音
				break;
			case "Button_menu": //返回菜单按钮
				this.UseTime = 3f; //获取当前功能时长
				Application.LoadLevel ("Panda_Menu"); //返回菜单界面
				SystemPorting.notifyCanTalk (); //精灵SDK解释音开启
				this.audioClick.PlaySound (16); //返回按钮提示音
				break;
			case "Button_dancing": //本体跳舞按钮
				this.UseTime = 4.1f; //获取当前功能时长
				useNum = 7; //获取当前功能消耗体能值
				this.audioClick.PlaySound (16); //提示音
				// LosePower both tests and deducts, so on true the points are already spent. On
				// false, isDisplayClick is handed to AudioControl, clip 0 plays on the other
				// source, and UseTime 0 ends the hold at once.
				if (this.numControl.LosePower (useNum) == true) { //判断体能值是否足够消耗 然后扣除体能值
					this.panda.GetComponent<PandaControl> ().PandaDancing (); //足够消耗执行Panda功能显示
				} else {
					this.audioClick.isDisplayClick = true; //体能值不足执行
					this.otherAudio.PlaySound (0); //解释音方法
					this.UseTime = 0f;
				}
				// Set after every panda action, paid for or not, while the more branch sets it
				// false.
				PandaControl.canStartRecord = true;
				break;
			case "Button_singing": //本体唱歌按钮
				this.UseTime = 79.5f; //获取当前功能时长
				useNum = 30; //获取当前功能消耗体能值
				this.audioClick.PlaySound (16); //提示音
				if (this.numControl.LosePower (useNum) == true) { //判断体能值是否足够消耗 然后扣除体能值
					this.panda.GetComponent<PandaControl> ().PandaSinging (); //足够消耗执行Panda功能显示
				} else {
					this.audioClick.isDisplayClick = true; //体能值不足执行
					this.otherAudio.PlaySound (0); //解释音方法
					this.UseTime = 0f;
				}
				PandaControl.canStartRecord = true;
				break;
			case "Button_playballs": //本体玩球按钮
				this.UseTime = 5.7f; //获取当前功能时长
				useNum = 10; //获取当前功能消耗体能值
				this.audioClick.PlaySound (16); //提示音
				if (this.numControl.LosePower (useNum) == true) { //判断体能值是否足够消耗 然后扣除体能值
					this.panda.GetComponent<PandaControl> ().PandaPlayballs (); //足够消耗执行Panda功能显示
				} else {
					this.audioClick.isDisplayClick = true; //体能值不足执行
					this.otherAudio.PlaySound (0); //解释音方法
					this.UseTime = 0f;
				}
				PandaControl.canStartRecord = true;
				break;
			case "Button_fart": //本体放屁按钮
				this.UseTime = 2.1f; //获取当前功能时长
				useNum = 3; //获取当前功能消耗体能值
				this.audioClick.PlaySound (16); //提示音
				if (this.numControl.LosePower (useNum) == true) { //判断体能值是否足够消耗 然后扣除体能值
					this.panda.GetComponent<PandaControl> ().PandaFart (); //足够消耗执行Panda功能显示
				} else {
					this.audioClick.isDisplayClick = true; //体能值不足执行
					this.otherAudio.PlaySound (0); //解释音方法
					this.UseTime = 0f;
				}
				PandaControl.canStartRecord = true;
				break;
			case "Button_eatbamboo": //本体吃竹子按钮
				this.UseTime = 14.1f; //获取当前功能时长
				this.audioClick.PlaySound (16); //提示音
				// Eating is paid in coins read from the PlayerPrefs key GoldMoney. With 100 or
				// more, 100 coins are taken and a cost of -60 goes to LosePower, whose result is
				// ignored here. Otherwise this object must also carry WhenNoMoney.
				if (PlayerPrefs.GetInt ("GoldMoney") >= 100) { //判断当前金币是否有100或者以上，如果有100或以上则扣除金币，否则执行提示
					useNum = -60; //获取当前功能消耗体能值
					this.numControl.LosePower (useNum); //扣除体能花
					this.goldControl.ChangeMoney (-100); //扣除金币
					this.panda.GetComponent<PandaControl> ().PandaEatbamboo (); //执行Panda功能显示
				} else {
					this.audioClick.isDisplayClick = true; //金币不足执行
					this.otherAudio.PlaySound (0); //解释音方法
					this.UseTime = 0f;
					this.GetComponent<WhenNoMoney> ().WhenNeedMoney (); //调用打开提示界面方法
				}
				PandaControl.canStartRecord = true;
				break;
			case "Button_feedbottle": //本体喂食按钮
				this.UseTime = 7.3f; //获取当前功能时长
				useNum = 10; //获取当前功能消耗体能值
				this.audioClick.PlaySound (16); //提示音
				if (this.numControl.LosePower (useNum) == true) { //判断体能值是否足够消耗 然后扣除体能值
					this.panda.GetComponent<PandaControl> ().PandaFeedBottle (); //足够消耗执行Panda功能显示
				} else {
					this.audioClick.isDisplayClick = true; //体能值不足执行
					this.otherAudio.PlaySound (0); //解释音方法
					this.UseTime = 0f;
				}
				PandaControl.canStartRecord = true;
				break;
			// Any other name only logs. The timer started above still runs, with whatever UseTime
			// the component already had.
			default:
				Debug.Log ("Unknown Button");
				break;
		}
	}


	//除点击功能按钮之外其它所有功能按钮关闭脚本方法
	public void DisableAllButtonActive(){
		allButtons = GameObject.FindGameObjectsWithTag ("Button"); //获取所有的按钮
		foreach (GameObject go in allButtons) {
			// Buttons are matched by name, not by reference, so every button sharing this name is
			// skipped.
			if(objName != go.transform.name){ //是否是该游戏物体按钮
				go.GetComponent<BarControl> ().NowTime = 0f; //将目标游戏物体功能已过时间初始化为0
				go.GetComponent<BarControl> ().enabled = false; //关闭目标游戏物体按钮荧光描边脚本
			} 
		}//for
	}

	//将当前游戏物体同级功能按钮设置为不可交互的方法
	public void DisableAllButton(){
		allButtons = GameObject.FindGameObjectsWithTag ("Button"); //获取所有的按钮
		foreach (GameObject go in allButtons) {
			// objName is set only in BarActive; before any click it is null, so this button is
			// disabled as well.
			if (objName != go.transform.name) { //是否是该游戏物体按钮
				go.GetComponent<Button> ().interactable = false; //设置目标游戏物体图像按钮style行为为不可交互
			} 
		}//for
	}
	
	//将当前游戏物体同级功能按钮设置为可交互的方法
	public void UnDisableAllButton(){
		allButtons = GameObject.FindGameObjectsWithTag ("Button"); //获取所有的按钮
		foreach (GameObject go in allButtons) {
			// Re-enables every tagged button, this one included, which undoes DisableAllButton.
			go.GetComponent<Button> ().interactable = true; //设置目标游戏物体图像按钮style行为为可交互
		}//for
	}

}
