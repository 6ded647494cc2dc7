/*
 * Small static helpers: random identifier strings drawn with the cryptographic
 * RandomNumberGenerator, and compact display text for item amounts.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Common
{
    public class CommonUtils
    {
        /// <summary>
        /// 获得一个长度为10 唯一字符串
        /// </summary>
        public static string GetNewRid()
        {
            // Draws 10 characters from the 62 digits and lower- and upper-case letters.
            return GetRandomString(10, true, true, true, string.Empty);
        }

        /// <summary>
        /// 得到一个随机字符串
        /// </summary>
        /// <param name="length">长度</param>
        /// <param name="useNum">数字</param>
        /// <param name="useLow">小写</param>
        /// <param name="useUpp">大写</param>
        /// <param name="custom">指定要随机的字符集合</param>
        /// <returns></returns>
        public static string GetRandomString(int length, bool useNum, bool useLow, bool useUpp, string custom)
        {
            // Starts as null, so a length of 0 or less returns null rather than an empty string.
            string str = null;
            string str_character = custom;
            if (useNum == true)
            {
                str_character += "0123456789";
            }
            if (useLow == true)
            {
                str_character += "abcdefghijklmnopqrstuvwxyz";
            }
            if (useUpp == true)
            {
                str_character += "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            }
            for (int i = 0; i < length; i++)
            {
                // GetInt32(n) returns a uniform index in 0..n-1, so each character is one uniform
                // pick from the combined set. A character listed twice, for example in custom and
                // in a flag set, becomes more likely.
                str += str_character.Substring(RandomNumberGenerator.GetInt32(str_character.Length), 1);
            }
            return str;
        }

        public static string ItemAmountRule(int amount)
        {
            // Below 100000 the number is shown as is. 123456 becomes "123.5K" and 2500000 becomes
            // "2.5M", each with one decimal formatted in the current culture.
            if (amount < 100000)
            {
                return amount.ToString();
            }
            else if (amount < 1000000)
            {
                return string.Format("{0:F1}K", amount / 1000f);
            }
            else
            {
                return string.Format("{0:F1}M", amount / 1000000f);
            }
        }
        
    }
}
