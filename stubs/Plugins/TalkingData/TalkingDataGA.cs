// Stands in for TalkingData game analytics: keeps every event it is given (TalkingDataGA.Kept) and logs it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Unlike TalkingData's SDK, which reports to its service, each call here only appends a text line
/// to Kept and logs it.
/// </summary>
public static class TalkingDataGA
{
    // All events, one line each, oldest first.
    public static readonly List<string> Kept = new List<string>();

    internal static void Keep(string s)
    {
        Kept.Add(s);
        Debug.Log("TalkingData: " + s);
    }

    public static void OnStart(string appId, string channelId) => Keep($"OnStart {appId} {channelId}");
    public static void OnEnd() => Keep("OnEnd");
    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
        => Keep($"OnEvent {actionId} " + string.Join(",", parameters.Select(p => p.Key + "=" + p.Value)));
}

/// <summary>
/// Has no setters, unlike TalkingData's TDGAAccount with SetLevel, SetAccountName and others.
/// </summary>
public class TDGAAccount
{
    public static TDGAAccount SetAccount(string accountId)
    {
        TalkingDataGA.Keep("SetAccount " + accountId);
        return new TDGAAccount();
    }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
        => TalkingDataGA.Keep($"OnChargeRequest {orderId} {iapId} {currencyAmount} {currencyType} {virtualCurrencyAmount} {paymentType}");
    public static void OnChargeSuccess(string orderId) => TalkingDataGA.Keep("OnChargeSuccess " + orderId);
    public static void OnReward(double virtualCurrencyAmount, string reason) => TalkingDataGA.Keep($"OnReward {virtualCurrencyAmount} {reason}");
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) => TalkingDataGA.Keep("OnBegin " + missionId);
    public static void OnCompleted(string missionId) => TalkingDataGA.Keep("OnCompleted " + missionId);
    public static void OnFailed(string missionId, string cause) => TalkingDataGA.Keep($"OnFailed {missionId} {cause}");
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency) => TalkingDataGA.Keep($"OnPurchase {item} {itemNumber} {priceInVirtualCurrency}");
    public static void OnUse(string item, int itemNumber) => TalkingDataGA.Keep($"OnUse {item} {itemNumber}");
}
