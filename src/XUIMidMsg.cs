/*
 * Pops a short text onto the overlay canvas, over the target if one is given, then destroys it.
 */
using ClientLogic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 飘字提示：在界面上显示一句话（有目标物体时显示在它的位置上），ShowTime秒后消失
/// </summary>
public class XUIMidMsg
{
    private const float ShowTime = 1.5f;

    public static void QuickMsg(GameObject target, string msg, params object[] args)
    {
        GameObject go = new GameObject("XUIMidMsg");
        go.transform.SetParent(GuiManager.Instance.OverlayCanvas.transform, false);
        if (target != null)
        {
            go.transform.position = target.transform.position;
        }
        // msg is formatted only when args are given, so without args a message containing braces
        // is shown as written.
        go.AddComponent<Text>().text = args.Length > 0 ? string.Format(msg, args) : msg;
        Object.Destroy(go, ShowTime);
    }
}
