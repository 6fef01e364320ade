/*
 * Connects game code to a native SDK on Android. Outgoing calls (login, logout, pay, event
 * logging, user-info updates) reach the current Unity Android activity and call a Java method on
 * it by name. Public on* methods take results as JSON strings and turn them into integer codes on
 * the OnLogin and OnQay callbacks. On every platform other than Android the outgoing calls do
 * nothing and sdkGetChannel returns "unknown". Login state is shared through SDKConfig.IsLogin and
 * SDKConfig.UserJsonInfo: the login handler fills them and the logout paths clear them.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LuaInterface;

public class SdkEngineScript : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it points at the most recently awakened component and stays null until one
	/// awakes.
	/// </summary>
	public static SdkEngineScript instance;
	public event LoginSuccessHandler loginSuccessEvent;
	public event LogoutSuccessHandler logoutSuccessEvent;
	public event PaySuccessHandler paySuccessEvent;
	public event PayCompleteHandler payCompleteEvent;
	public event PayFailHandler payFailEvent;
	public event PayCancelHandler payCancelEvent;
	/// <summary>
	/// Login callback codes: 1 for success, 0 for fail, 3 after a logout on scene 0. The string is
	/// the stored user JSON for 1 and 0, and empty for 3.
	/// </summary>
	public Action<int, string> OnLogin;
	/// <summary>
	/// Payment callback codes, sent through OnQayResult: 1 for success or completion, 0 for
	/// failure, 2 for cancel.
	/// </summary>
	public Action<int> OnQay;
	public static string EventRegister = "register";
	public static string EventLevel10 = "tutorial";
	public static string EventStage23 = "stage23";
	public static string EventStage60 = "stage60";
	public static string EventLevel40 = "lv40";
	public static string EventLevel50 = "lv50";
	public static string EventLevel100 = "lv100";
	public static string EventLevel150 = "lv150";
	public static string EventVip1 = "vip1";
	public static string EventVip5 = "vip5";
	public static string EventVip7 = "vip7";
	public static string EventVip10 = "vip10";
	void Awake ()
	{

		instance = this;
	}
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnGUI ()
	{
		
	}

	/// <summary>
	/// The iPhone branch is empty and falls through, so only Android asks the activity via
	/// doGetChannel.
	/// </summary>
	public string sdkGetChannel ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
		} else if (Application.platform == RuntimePlatform.Android) {
			// Every Android call reaches the activity the same way: read the UnityPlayer class's
			// static currentActivity field, then call a Java method by name.
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			string result = jo.Call<string> ("doGetChannel");
			return result;
		}
		return "unknown";
	}

	public void sdkLogin ()
	{
		Debug.LogError ("sdkLogin"); 
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
		} else if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			Debug.LogError ("doLogin"); 
			string result = jo.Call<string> ("doLogin");
		}
	}

	public void sdkLogout ()
	{
		Debug.LogError ("sdkLogout");
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
		} else if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			string result = jo.Call<string> ("doLogout");
		}
	}

	// 传入支付参数
	public void SetPayInfo (object param)
	{
		PayInfo payInfo = new PayInfo ();
		// param must be a LuaTable, or the cast throws. The table is flattened to a Hashtable so
		// its fields can be read by string key.
		LuaDictTable list = new LuaDictTable ((LuaTable)param);//转成字典表
		Hashtable ht = list.ToHashtable ();

		// A missing key comes back from GetHashValue as an empty string, so absent fields are
		// passed on as empty rather than null.
		payInfo.productId = GetHashValue (ht, "productId");
		payInfo.productName = GetHashValue (ht, "productName");
		payInfo.productCount = GetHashValue (ht, "productCount");
		payInfo.productPrice = GetHashValue (ht, "productPrice");
		// userLevel is the only numeric field. int.Parse throws if it is missing or not an
		// integer, and sdkPay is then never reached.
		payInfo.userLevel = int.Parse (GetHashValue (ht, "userLevel"));
		payInfo.playerid = GetHashValue (ht, "playerid");
		payInfo.currency = GetHashValue (ht, "currency");
		
		// Player id and currency travel apart from the product fields. They are packed in
		// ExtraInfo, which sdkPay serialises to JSON.
		ExtraInfo extraInfo = new ExtraInfo ();
		extraInfo.player_id = payInfo.playerid;
		extraInfo.currency = payInfo.currency;
		
		print ("productId:" + payInfo.productId +
		"productName:" + payInfo.productName +
		"productCount:" + payInfo.productCount +
		"productPrice:" + payInfo.productPrice +
		"userLevel:" + payInfo.userLevel +
		"playerid:" + extraInfo.player_id +
		"currency:" + extraInfo.currency);

		sdkPay (payInfo.productId, payInfo.productName, payInfo.productCount, payInfo.productPrice, payInfo.userLevel, extraInfo);
	}
	
	public void sdkPay (string product_id, string product_name, string product_count, string product_price, int user_level, ExtraInfo extraInfo)
	{
		// Every argument to the Java method is a string: ExtraInfo becomes JSON here and
		// user_level goes through ToString, so level 35 is sent as "35".
		string jsonExtraInfo = JsonUtility.ToJson (extraInfo);
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
		} else if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			string result = jo.Call<string> ("doPay", product_id, product_name, product_count, product_price, user_level.ToString (), jsonExtraInfo);
		}
	}

	public void sdkNewUserEvent ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
		} else if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			string result = jo.Call<string> ("doNewUserEvent");
		}
	}

	public void sdkLogEventsWithEventName (string event_name)
	{
		print ("sdkLogEventsWithEventName:" + event_name);
		Debug.LogError ("sdkLogEventsWithEventName:" + event_name);
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
		} else if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			print ("---------doLogEvent---------:" + event_name);
			string result = jo.Call<string> ("doLogEvent", event_name);
		}
	}

	public void sdkUpdateUserInfo (string server_name, string nick_name, string role_name, bool isNewRole)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
		} else if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			// bool.ToString gives "True" or "False", so the Java side receives the capitalised
			// text.
			string result = jo.Call<string> ("doUpdateUserInfo", server_name, nick_name, role_name, isNewRole.ToString ());
		}
	}

	public void onInitSuccess (string message)
	{
		print ("unity onInitSuccess:");
		BuglyMgr.ConfigDefault (SDKConfig.sdkType);
	}

	public void onLoginSuccess (string json)
	{
		LoginSuccessResultData loginSuccessResult = JsonUtility.FromJson<LoginSuccessResultData> (json);
		string account_status = loginSuccessResult.account_status;
		string from = loginSuccessResult.from;
		string msg = loginSuccessResult.msg;
		string status = loginSuccessResult.status;
		string signature = loginSuccessResult.signature;
		string uuid = loginSuccessResult.uuid;
		string username = loginSuccessResult.username;
		string token = loginSuccessResult.token;

		// Only the exact status "success" sets IsLogin to true; any other status sets it to false.
		SDKConfig.IsLogin = status == "success";
		// The stored user JSON holds only token, uuid (as uid) and username. It is rebuilt and
		// stored even when login failed.
		quicksdk.UserInfo userInfo = new quicksdk.UserInfo ();
		userInfo.token = loginSuccessResult.token;
		userInfo.uid = loginSuccessResult.uuid;
		userInfo.userName = loginSuccessResult.username;
		SDKConfig.UserJsonInfo = JsonUtility.ToJson (userInfo);

		// The user JSON goes in the errorMsg parameter, so OnLogin gets it with code 1 or 0. A
		// status other than success, fail, Logout or Exit produces no callback.
		OnLoginResult (loginSuccessResult.status, SDKConfig.UserJsonInfo);
	}


	public void onLogoutSuccess (string json)
	{
		CommonResultData commonResult = JsonUtility.FromJson<CommonResultData> (json);
		string message = commonResult.msg;
		string mfcbType = commonResult.MFCBType;
		Debug.LogError ("MFCBType :" + mfcbType);
		Debug.LogError (int.Parse (mfcbType) == 1);
		// MFCBType must parse as an integer, or int.Parse throws. A value of 1 goes through
		// OnLoginResult to onLogout. A value of 6 clears login state here, then reports a logout
		// on scene 0 or restarts the game elsewhere. Any other value is ignored.
		if (int.Parse (mfcbType) == 1) {
			Debug.LogError ("********Exit******");
			OnLoginResult ("Exit", string.Empty);
		} else if (int.Parse (mfcbType) == 6) {
			SDKConfig.UserJsonInfo = null;
			SDKConfig.IsLogin = false;
			int curSceneID = SceneManager.GetActiveScene ().buildIndex;
			if (curSceneID == 0) {
				OnLoginResult ("Logout", string.Empty);
			} else {
				GameMgr.Instance.RestartGame ();
			}
		}

	}

	public void onPaySuccess (string json)
	{
		print ("unity:onPaySuccess");
		print (json);
		PaySuccessResultData paySuccessResultData = JsonUtility.FromJson<PaySuccessResultData> (json);
		string orderId = paySuccessResultData.orderId;
		string message = paySuccessResultData.msg;

		//　1:success 0:fail 2:cancel
		OnQayResult (1);
	}

	/// <summary>
	/// Reports the same code 1 as onPaySuccess, so a listener receives 1 for either event.
	/// </summary>
	public void onPayComplete (string json)
	{
		CommonResultData commonResult = JsonUtility.FromJson<CommonResultData> (json);
		string message = commonResult.msg;
		OnQayResult (1);
	}

	public void onPayFail (string json)
	{
		CommonResultData commonResult = JsonUtility.FromJson<CommonResultData> (json);
		string message = commonResult.msg;
		OnQayResult (0);
	}

	public void onPayCancel (string json)
	{
		CommonResultData commonResult = JsonUtility.FromJson<CommonResultData> (json);
		string message = commonResult.msg;
		OnQayResult (2);
	}

	/// <summary>
	/// An exit request starts an SDK logout, which only has an effect on Android.
	/// </summary>
	public void onExit ()
	{
		sdkLogout ();
	}
    
	/// <summary>
	/// Maps a status string to OnLogin codes. With no OnLogin subscriber nothing happens at all, so
	/// Logout and Exit then leave login state untouched.
	/// </summary>
	private void OnLoginResult (string state, string errorMsg)
	{
		if (OnLogin != null) {
			if (state == "success") {
				SDKConfig.IsLogin = true;
				OnLogin (1, errorMsg);
			} else if (state == "fail") {
				OnLogin (0, errorMsg);
			} else if (state == "Logout") {
				onLogout (errorMsg);
			} else if (state == "Exit") {
				onLogout (errorMsg);
			}
		}
	}
    
	/// <summary>
	/// Clears the shared login state before either branch, so both the code-3 path and the restart
	/// start logged out.
	/// </summary>
	public void onLogout (string errorMsg)
	{
		SDKConfig.UserJsonInfo = null;
		SDKConfig.IsLogin = false;
		int curSceneID = SceneManager.GetActiveScene ().buildIndex;
		// Scene build index 0 is where a logout is reported to OnLogin; in any other scene the
		// game restarts through GameMgr instead.
		if (curSceneID == 0) {
			OnLogin (3, errorMsg);
		} else {
			GameMgr.Instance.RestartGame ();
		}
	}
    
	private void OnQayResult (int state)
	{
		if (OnQay != null) {
			OnQay (state);
		}
	}


	public delegate void LoginSuccessHandler (string account_status, string from, string msg, string status, string signature, string uuid, string username, string token);

	public delegate void LogoutSuccessHandler ();

	public delegate void PaySuccessHandler (string orderId, string msg);

	public delegate void PayCompleteHandler (string msg);

	public delegate void PayFailHandler (string msg);

	public delegate void PayCancelHandler (string msg);

	/// <summary>
	/// Returns ToString of the value when the key is present, or an empty string when it is absent.
	/// A key present with a null value throws on ToString.
	/// </summary>
	public string GetHashValue (Hashtable hash, string key)
	{
		return hash.Contains (key) ? hash [key].ToString () : string.Empty;
	}

}
