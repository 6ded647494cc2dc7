/*
 * Wraps delegate calls so a null delegate is skipped and any exception is logged through
 * LogUtils.Error instead of propagating. SafeInvokeEx splits a multicast Action into its handlers
 * and passes each one through SafeInvoke; Role raises its update events this way.
 */
using System;
using Common;

namespace ClientLogic
{
    /// <summary>
    /// 委托的安全调用：为空时不调用，异常只记录不外抛
    /// </summary>
    public static class SafeInvokeExt
    {
        public static void SafeInvoke(this Action action)
        {
            try
            {
                action?.Invoke();
            }
            catch (Exception e)
            {
                LogUtils.Error(e.ToString());
            }
        }

        public static void SafeInvoke<T>(this Action<T> action, T arg)
        {
            try
            {
                action?.Invoke(arg);
            }
            catch (Exception e)
            {
                LogUtils.Error(e.ToString());
            }
        }

        // 逐个调用订阅者，一个出错不影响其余的
        public static void SafeInvokeEx(this Action action)
        {
            if (action == null)
            {
                return;
            }

            foreach (Action handler in action.GetInvocationList())
            {
                handler.SafeInvoke();
            }
        }
    }
}
