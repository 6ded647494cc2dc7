/*
 * Wraps UnityEngine.Debug logging behind per-level static switches, with a category layer in
 * LogByType. Debug messages pass through LogByType, which prints open categories via DebugPrintf
 * and keeps the latest messages of closed categories in memory. DebugPrintf wraps text in Unity
 * rich-text color tags built from GameColor values. As initialized, only error output is enabled:
 * debug, info and warn calls return at once.
 */
using System.Collections.Generic;
using System;
using System.Reflection;
using System.Diagnostics;

namespace Common
{
    /// <summary>
    /// 调试类
    /// </summary>
    public class LogUtils
    {
        /// <summary>
        /// 错误打印开关，保证发布游戏中没有错误打印
        /// </summary>
        static bool errorEnabled = true;
        /// <summary>
        /// debug开关
        /// </summary>
        static bool debugEnabled = false;
        /// <summary>
        /// info开关
        /// </summary>
        static bool infoEnabeld = false;
        /// <summary>
        /// warn开关
        /// </summary>
        static bool warnEnabled = false;

        /// <summary>
        /// 按类型打印的开关
        /// </summary>
        public static Dictionary<string, bool> LogTypeOpen = new Dictionary<string, bool>()
        {
            { "OperSkill", true },
        };
        /// <summary>
        /// Holds, per closed category, up to the 20 newest messages; filled by LogByType.
        /// </summary>
        public static Dictionary<string, List<string>> LogTypeSaveInfo = new Dictionary<string, List<string>>();

        #region 堆栈跟踪

        /// <summary>
        /// Builds one line per frame, starting from this method itself. StackTrace(true) requests
        /// file information so the line numbers can be filled in. The FileName label holds the
        /// declaring type's full name, not a path.
        /// </summary>
        public static string GetStackTrack()
        {
            string strStackTrack = null;
            var st = new StackTrace(true);
            var trace = st.GetFrames();
            for (var i = 0; i < trace.Length; ++i)
            {
                // Formatting the null starting value gives an empty string, so the result begins
                // with a line break.
                strStackTrack = string.Format("{0}\r\nFileName={1} function={2} FileLineNumber={3}", strStackTrack,
                                            trace[i].GetMethod().DeclaringType.FullName, trace[i].GetMethod().Name, trace[i].GetFileLineNumber());
            }
            return strStackTrack;
        }

        #endregion
        /// <summary>
        /// 按类型打印
        /// </summary>
        public static void LogByType(object Log, string Type = "default", PrintfColor Color = PrintfColor.None)
        {
            // A category seen for the first time is registered as open only if it is "default";
            // any other new name starts closed.
            if (!LogTypeOpen.ContainsKey(Type))
            {
                LogTypeOpen.Add(Type, Type.Equals("default"));
            }
            if (!LogTypeSaveInfo.ContainsKey(Type))
            {
                LogTypeSaveInfo.Add(Type, new List<string>());
            }
            string Info = string.Format("[{0}]:{1}", Type, Log);
            // Open categories go to DebugPrintf, which still prints only when debugEnabled is
            // true.
            if (LogTypeOpen[Type])
            {
                DebugPrintf(Info, Color);
            }
            else
            {
                // Keeps a sliding window of 20: once the list is full, the oldest entry is removed
                // before the new one is added.
                if (LogTypeSaveInfo[Type].Count < 20)
                {
                    LogTypeSaveInfo[Type].Add(Info);
                }
                else
                {
                    LogTypeSaveInfo[Type].RemoveAt(0);
                    LogTypeSaveInfo[Type].Add(Info);
                }
            }
        }
        /// <summary>
        /// 把游戏中定义的字符颜色值转换成能够在Unity中显示的颜色值
        /// </summary>
        /// <param name="Color"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GameColorToGuIColor(GameColor Color, string str)
        {
            // Looks up the color code and wraps str in a tag of the form <color=code>text</color>.
            return ColorDescByString(GetColorIdentifier(Color), str);
        }
        /// <summary>
        /// 给字符着色
        /// </summary>
        /// <param name="Color">颜色</param>
        /// <param name="str">字符内容</param>
        public static string ColorDescByString(string Color, string str)
        {
            return string.Format("<color={0}>{1}</color>", Color, str);
        }

        public static string GetColorIdentifier(GameColor Color)
        {
            // The map is rebuilt on each call. A GameColor missing from it makes the indexer throw
            // KeyNotFoundException.
            Dictionary<GameColor, string> guiSchemeMapping = new Dictionary<GameColor, string>()
            {
                { GameColor.Green, "#14FA00FF" },
                { GameColor.Purple, "#FF00FFFF" },
                { GameColor.Blue, "#0096FFFF" },
                { GameColor.White, GuIColor.white.ToString() },
                { GameColor.Gold, GuIColor.yellow.ToString() },
                { GameColor.Red, GuIColor.red.ToString() },
                { GameColor.Gray, "#454545ff" },
                { GameColor.Black, GuIColor.black.ToString() },
                { GameColor.GrayBlack, "#636363" },
            };
            return guiSchemeMapping[Color];
        }

        /// <summary>
        /// 打印不同颜色的字符串，Unity的Debug.Log()是白色的
        /// 这个函数是为了让某一段文字进行颜色的着重，让其他的Log信息
        /// 不会显得眼花缭乱
        /// </summary>
        /// <param name="err"></param>
        /// <param name="Color"></param>
        public static void DebugPrintf(object err, PrintfColor Color = PrintfColor.None)
        {
            if (!debugEnabled)
                return;
            // PrintfColor.Yellow maps to GameColor.Gold. None and any other value log the object
            // without a tag.
            switch (Color)
            {
                case PrintfColor.Blue:
                    UnityEngine.Debug.Log(GameColorToGuIColor(GameColor.Blue, err.ToString()));
                    break;
                case PrintfColor.Green:
                    UnityEngine.Debug.Log(GameColorToGuIColor(GameColor.Green, err.ToString()));
                    break;
                case PrintfColor.Red:
                    UnityEngine.Debug.Log(GameColorToGuIColor(GameColor.Red, err.ToString()));
                    break;
                case PrintfColor.Yellow:
                    UnityEngine.Debug.Log(GameColorToGuIColor(GameColor.Gold, err.ToString()));
                    break;
                default:
                    UnityEngine.Debug.Log(err);
                    break;
            }
        }

        /// <summary>
        /// debug信息
        /// </summary>
        public static void Debug(object err)
        {
            if (!debugEnabled)
                return;
            // Passing through LogByType adds the "[default]:" prefix. Since that category starts
            // open, the message then reaches DebugPrintf.
            LogByType(err, "default");
        }
        /// <summary>
        /// 普通信息
        /// </summary>
        public static void Info(object err)
        {
            if (!infoEnabeld)
                return;
            UnityEngine.Debug.Log(err);
        }
        /// <summary>
        /// 警告信息
        /// </summary>
        public static void Warn(object err)
        {
            if (!warnEnabled)
                return;

            UnityEngine.Debug.LogWarning(err);
        }
        /// <summary>
        /// 断言判断是否true，如果false,打印错误日志
        /// </summary>
        /// <param name="IsTrue"></param>
        /// <param name="err"></param>
        public static void AssertError(bool IsTrue, object err)
        {
            if (!errorEnabled)
                return;

            if (!IsTrue)
                UnityEngine.Debug.LogError(err);
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public static void Error(object err)
        {
            if (!errorEnabled)
                return;

            UnityEngine.Debug.LogError(err);
        }

        public static void Error(string format, params Object[] args)
        {
            if (!errorEnabled)
                return;

            // A call with only a string binds to this overload with an empty args array. LogError
            // then takes the text as is, so braces in it are not read as format items, which
            // LogErrorFormat would attempt and could fail on.
            if (args == null || args.Length == 0)
                UnityEngine.Debug.LogError(format);
            else
                UnityEngine.Debug.LogErrorFormat(format, args);
        }
    }
}
