/*
 * Shows one story on round one and does nothing else; Event_1 returns false on every other round.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ClientLogic
{
    /// <summary>
    /// 圣马力诺场景前两个战斗场景(三个 剧情)的最后一个场景
    /// </summary>
    public class ScriptCombat_6258 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(625801);
                return true;
            }
            return false;
        }
    }
}
