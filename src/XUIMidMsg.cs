using UnityEngine;

/// <summary>
/// 飘字提示：在目标物体上方飘出一句话；无界面运行时写进日志
/// </summary>
public class XUIMidMsg
{
    public static void QuickMsg(GameObject target, string msg)
    {
        Debug.Log(target == null ? msg : string.Format("[{0}] {1}", target.name, msg));
    }

    public static void QuickMsg(GameObject target, string msg, params object[] args)
    {
        QuickMsg(target, args.Length > 0 ? string.Format(msg, args) : msg);
    }
}
