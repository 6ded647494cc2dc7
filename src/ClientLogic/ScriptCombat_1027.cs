/*
 * Five handlers script this fight. Four key on MyRoundNum (rounds 1, 2, 4 and 5) and one on
 * EnemyRoundNum reaching 5, so round 5 can trigger two handlers that read different counters.
 * Rounds 2 and 4 summon eight ids each under leading argument 1, round 5 summons thirteen under
 * argument 0, and the enemy-round handler reshapes stats for both leading arguments at once. Every
 * handler returns false outside its own round.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //水镜：Part7
    public class ScriptCombat_1027 : CombatEventListener
    {
        //開場小剧情+
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(102701);
                return true;
            }
            return false;
        }

        //人群
        //4+3+4+3=14
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                ShowStory(102702);
                Summon(1, 8, 4, 10226, 120);
                Summon(1, 9, 3, 10225, 120);
                Summon(1, 10, 3, 10227, 120);
                Summon(1, 11, 2, 10228, 120);

                Summon(1, 12, 2, 10221, 120);
                Summon(1, 13, 1, 10222, 120);
                Summon(1, 14, 1, 10223, 120);
                Summon(1, 15, 0, 10224, 120);
                return true;
            }
            return false;
        }

        //人群
        //4+2+4+2=12
        public bool Event_3()
        {
            if (MyRoundNum == 4)
            {
                ShowStory(102703);
                Summon(1, 6, 3, 10229, 120);
                Summon(1, 7, 2, 10230, 120);
                Summon(1, 8, 2, 10231, 120);
                Summon(1, 9, 1, 10232, 120);

                Summon(1, 6, 2, 10234, 120);
                Summon(1, 7, 2, 10235, 120);
                Summon(1, 8, 1, 10236, 120);
                Summon(1, 9, 1, 10237, 120);
                return true;
            }
            return false;
        }

        //第五轮進長牆
        //36
        public bool Event_4()
        {
            // Thirteen summons under leading argument 0, all with last argument 60: eight on a
            // stepped line with second argument 2 to 9, and five more with second argument 3 to 11
            // in steps of 2.
            if (MyRoundNum == 5)
            {
                ShowStory(102704);
                Summon(0, 2, 10, 10309, 60);
                Summon(0, 3, 10, 10324, 60);
                Summon(0, 4, 11, 10311, 60);
                Summon(0, 5, 11, 10314, 60);
                Summon(0, 6, 12, 10305, 60);
                Summon(0, 7, 12, 10306, 60);
                Summon(0, 8, 13, 10308, 60);
                Summon(0, 9, 13, 10321, 60);

                Summon(0, 3, 8, 11331, 60);
                Summon(0, 5, 9, 11332, 60);
                Summon(0, 7, 10, 11333, 60);
                Summon(0, 9, 11, 11334, 60);
                Summon(0, 11, 12, 11335, 60);
                return true;
            }
            return false;
        }

        //无回合1；敌方剧情
        public bool Event_5()
        {
            // Counted with EnemyRoundNum, not MyRoundNum, so this check is separate from Event_4's
            // round-5 check.
            if (EnemyRoundNum == 5)
            {
                ShowStory(102705);
                AdjustHitRate(0, 200, -1);
                AdjustDodge(0, -100, -1);
                AdjustHitRate(1, 200, -1);
                AdjustDodge(1, -100, -1);
                // Defence is lowered only under leading argument 1; the hit and dodge changes
                // above apply identically to both leading arguments.
                AdjusteDefend(1, -20, -1);
                return true;
            }
            return false;
        }
    }
}
