/*
 * Builds a round-one opening around unit 23000, adjusting its dodge right after it is placed, plus
 * eight units, each skipped if its id was flagged earlier; these are the same ids the 6243
 * handlers flag. From round 5 on, the script retreats once two or fewer units remain.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ClientLogic
{
    //圣马力诺酒店场景 
    public class ScriptCombat_6257 : CombatEventListener
    {
        public bool Event_1()
        {
            //当前回合数判断
            if (MyRoundNum == 1)
            {

                ShowStory(625701);
                //贵族敌人
                Summon(0, 4,5,23000,240);
                // Runs in the same round-one pass, straight after 23000 is summoned, and names
                // that id as its target with 0 and 2000 as the other arguments.
                AdjustDodge(0, 2000, 23000);
                //侍卫
                if (!ExitFlag(11436))
                    Summon(0, 4, 6, 11436, 240);
                if (!ExitFlag(11010))
                    Summon(0, 3, 5, 11010, 240);
                if (!ExitFlag(11398))
                    Summon(0, 2, 5, 11398, 240);

                if (!ExitFlag(13107))
                    Summon(0, 1, 4, 13107, 240);
                
                //贵妇
                if (!ExitFlag(21374))
                    Summon(0, 4, 7, 21374, 240);
                if (!ExitFlag(21375))
                    Summon(0, 3, 6, 21375, 240);
                if (!ExitFlag(21376))
                    Summon(0, 2, 6, 21376, 240);
                if (!ExitFlag(21377))
                    Summon(0, 1, 5, 21377, 240);

                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            //当前回合数判断
            if (MyRoundNum >= 5 && MyUnitNum <= 2)
            {
                ShowStory(625702);
                Retreat(1, -1);
                return true;
            }
            return false;
        }
    }
}
