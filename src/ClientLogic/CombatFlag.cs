/*
 * Serializable record that pairs a chapter number with its list of integer flags.
 */
using System.Collections.Generic;
using Common;

namespace ClientLogic
{
    /// <summary>
    /// 一个章节的战斗标记
    /// </summary>
    public class CombatFlag : MySerializable
    {
        public int Chapter;
        public List<int> Flags = new List<int>();
    }
}
