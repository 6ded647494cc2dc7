/*
 * Round 1 only: shows a story, then applies a mirrored 300-point swing with -1 as the id: minus
 * 300 hit rate and dodge under leading argument 1, plus 300 of each under 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //水镜：Part6
    public class ScriptCombat_1026 : CombatEventListener
    {
        //环境光+剧情
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(102601);
                AdjustHitRate(1, -300, -1);
                AdjustDodge(1, -300, -1);
                AdjustHitRate(0, 300, -1);
                AdjustDodge(0, 300, -1);
                return true;
            }
            return false;
        }
    }
}
