// Stand-in of the TalkingData analytics SDK: an analytics service is not rebuilt here.
// Each call is logged to standard error and nothing is sent anywhere.
using UnityEngine;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId)
    {
        Debug.Log("[TalkingData] OnStart " + appId + " " + channelId);
    }

    public static void OnEnd()
    {
        Debug.Log("[TalkingData] OnEnd");
    }
}

public class TDGAAccount
{
    public string AccountId { get; private set; }
    public int Level { get; private set; }

    public static TDGAAccount SetAccount(string accountId)
    {
        Debug.Log("[TalkingData] SetAccount " + accountId);
        return new TDGAAccount { AccountId = accountId };
    }

    public void SetLevel(int level)
    {
        Level = level;
        Debug.Log("[TalkingData] SetLevel " + AccountId + " " + level);
    }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId)
    {
        Debug.Log("[TalkingData] Mission begin " + missionId);
    }

    public static void OnCompleted(string missionId)
    {
        Debug.Log("[TalkingData] Mission completed " + missionId);
    }

    public static void OnFailed(string missionId, string cause)
    {
        Debug.Log("[TalkingData] Mission failed " + missionId + " " + cause);
    }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        Debug.Log("[TalkingData] Purchase " + item + " x" + itemNumber + " " + priceInVirtualCurrency);
    }

    public static void OnUse(string item, int itemNumber)
    {
        Debug.Log("[TalkingData] Use " + item + " x" + itemNumber);
    }
}
