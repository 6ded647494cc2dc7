/// <summary>
/// Static wrappers pass account, level, mission and item events straight to the TalkingData SDK.
/// SetAccount starts the SDK session and keeps the returned account in a static field, which
/// SetLevel then uses. SetAccount must therefore be called first, or SetLevel dereferences null.
/// OnDestroy on any instance ends the session, and the other Unity callbacks only write log lines.
/// </summary>
public class TalkingDataScript : UnityEngine.MonoBehaviour
{
    private static global::TDGAAccount account;

    public TalkingDataScript()
    {
        return;
    }

    private void OnGUI()
    {
        return;
    }

    public static void SetAccount(string accountName)
    {
        // Every call starts the SDK again, so calling SetAccount twice repeats OnStart before the
        // stored account is replaced.
        global::TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "TapTap");
        global::TalkingDataScript.account = global::TDGAAccount.SetAccount(accountName);
        return;
    }

    public static void SetLevel(int level)
    {
        global::TalkingDataScript.account.SetLevel(level);
        return;
    }

    public static void OnMissionBegin(string missionId)
    {
        global::TDGAMission.OnBegin(missionId);
        return;
    }

    public static void OnMissionCompleted(string missionId)
    {
        global::TDGAMission.OnCompleted(missionId);
        return;
    }

    public static void OnMissionFailed(string missionId, string failedCause)
    {
        global::TDGAMission.OnFailed(missionId, failedCause);
        return;
    }

    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency = 0)
    {
        global::TDGAItem.OnPurchase(item, itemNumber, priceInVirtualCurrency);
        return;
    }

    public static void OnUse(string item, int itemNumber)
    {
        global::TDGAItem.OnUse(item, itemNumber);
        return;
    }

    private void Start()
    {
        UnityEngine.Debug.Log("登录游戏！");
        return;
    }

    private void OnDestroy()
    {
        // Ends the session but leaves the static account set, so a later SetLevel call still
        // reaches the old account.
        global::TalkingDataGA.OnEnd();
        UnityEngine.Debug.Log("onDestroy");
        return;
    }

    private void Awake()
    {
        UnityEngine.Debug.Log("Awake");
        return;
    }

    private void OnEnable()
    {
        UnityEngine.Debug.Log("OnEnable");
        return;
    }

    private void OnDisable()
    {
        UnityEngine.Debug.Log("OnDisable");
        return;
    }
}
