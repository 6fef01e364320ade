/*
 * Forwards game analytics to the TalkingDataGA static API. Start begins the session with an app id
 * and a channel label, and OnDestroy ends it. The other methods pass account, charge, reward,
 * mission and item events straight through. Instance is set in Awake, ahead of this object's own
 * Start.
 */
using UnityEngine;

public class TalkingDataMgr : MonoBehaviour
{
	private static TalkingDataMgr _instance;
	private TDGAAccount account;
	public static TalkingDataMgr Instance {
		get {
			return _instance;
		}
	}

	void Awake ()
	{
		_instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		Debug.Log ("Unity SDK  init begin ");
		if (SDKConfig.sdkType == (int)SdkEngineType.ZIPAI) {
			// For the ZIPAI SDK type the channel label is QuickMgr's channel type. Otherwise it is
			// the numeric sdkType itself, so sdkType 3 gives "3".
			TalkingDataGA.OnStart ("YOUR_TALKINGDATA_APP_ID", QuickMgr.Instance.GetChannelType ().ToString());
		} else {
			TalkingDataGA.OnStart ("YOUR_TALKINGDATA_APP_ID", SDKConfig.sdkType.ToString());
		}
		
		Debug.Log ("Unity SDK  init completed ");
	}

	void OnDestroy ()
	{
		TalkingDataGA.OnEnd ();
		Debug.Log ("onDestroy");
	}

	public TDGAAccount CreateAccount (string userAccount)
	{
		// Keeps the returned account in the field as well as returning it.
		return account = TDGAAccount.SetAccount (userAccount);
	}

	public void OnChargeRequest (string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
	{
		TDGAVirtualCurrency.OnChargeRequest (orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
	}

	public void OnChargeSuccess (string orderId)
	{
		TDGAVirtualCurrency.OnChargeSuccess (orderId);
	}

	// 标明获得的物品
	public void OnRecieveItem (int itemId, int channel)
	{
		TDGAVirtualCurrency.OnReward (itemId, channel.ToString ());
	}

	public void OnBeginBattle (int dungeonId, int battleType)
	{
		// A battle is keyed as dungeonId|battleType, so dungeon 12 with type 2 gives "12|2".
		// OnEndBattle builds the same key so the begin and end records match.
		TDGAMission.OnBegin (dungeonId + "|" + battleType);
	}

	public void OnEndBattle (int dungeonId, int battleType, bool isWin)
	{
		if (isWin) {
			TDGAMission.OnCompleted (dungeonId + "|" + battleType);
		} else {
			// Failures are reported with an empty cause.
			TDGAMission.OnFailed (dungeonId + "|" + battleType, string.Empty);
		}
	}

	// 物品被购买的总数量
	public void OnPurchase (string itemString, int costType, int cost)
	{
		TDGAItem.OnPurchase (itemString, costType, cost);
	}

	// 物品消耗的总数量
	public void OnUse (string itemString, int count)
	{
		TDGAItem.OnUse (itemString, count);
	}
	public void OnEvent (string actionId, string eventName , string eventDetail)
	{
		// The event carries a single entry that maps eventName to eventDetail.
		var eventData = new System.Collections.Generic.Dictionary<string, object>();
		eventData.Add(eventName, eventDetail);
		TalkingDataGA.OnEvent(actionId, eventData);
	}
}
