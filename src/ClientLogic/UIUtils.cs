/*
 * Hands callers the current local time through DateTime.Now, nothing more.
 */
using System;

namespace ClientLogic
{
    public class UIUtils
    {
        /// <summary>
        /// 当前时间：取本机时钟（不联网）
        /// </summary>
        public static DateTime GetUrlTime()
        {
            return DateTime.Now;
        }
    }
}
