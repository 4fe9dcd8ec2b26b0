/*
 * Passes requests to the Android side through static calls on the Java class named by androidPkg.
 * Each open method sends its own fixed integer code to that class's saveParam, and the two notify
 * methods call setCanTalk or setCanNotTalk with 0. Every call creates a new AndroidJavaClass, and
 * the class keeps no state between calls.
 */
using UnityEngine;
using UnityEngine.UI;  //素材画像を扱う時に必要になる

public class SystemPorting {
	private static string androidPkg = "welrovio.talking.panda.cat.Game";

	static public void openMore(){
		sendMessageToAndroid (7);
	}
	static public void openVideoAd (){
		sendMessageToAndroid (8);
	}
	static public void openInAd (){
		sendMessageToAndroid (3);
	}
	static public void openShare (){
		sendMessageToAndroid (1);
	}
	static public void openGood(){
		sendMessageToAndroid (0);
	}
	static public void openExitDialog (){
		sendMessageToAndroid (2);
	}
	static public void notifyCanTalk(){
		AndroidJavaClass ajc = new AndroidJavaClass (androidPkg);
		ajc.CallStatic ("setCanTalk", 0);
	}
	static public void notifyCanNotTalk(){
		AndroidJavaClass ajc = new AndroidJavaClass (androidPkg);
		ajc.CallStatic ("setCanNotTalk", 0);
	}


	// Androidにメッセージ送信
	static private void sendMessageToAndroid(int msg){
		AndroidJavaClass ajc = new AndroidJavaClass (androidPkg); //Android側クラスを作成
		ajc.CallStatic ("saveParam", msg);  //androidクラスの中のメソッドを動かします
	}
}
