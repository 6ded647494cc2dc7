/*
 * Three handlers fire on MyRoundNum 1 to 3 and one on EnemyRoundNum 4. Rounds 1 and 3 pair summons
 * with stat changes, and round 2 summons four ids under leading argument 0. Enemy round 4 shows a
 * story and calls Retreat with leading argument 1 and -1 in the id slot. Each returns false
 * outside its round.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //P4 超次元
    public class ScriptCombat_1035 : CombatEventListener
    {
        //富豪四壮士
        public bool Event_1()
        {
            if(MyRoundNum == 1)
            {
                ShowStory(103501);
                AdjustHitRate(1, -200, -1);
                AdjustDodge(0, 200, -1);
                Summon(1, 6, 3, 22795, 180);
                Summon(1, 6, 4, 22796, 180);
                Summon(1, 10, 3, 22797, 180);
                Summon(1, 10, 4, 22798, 180);
                // 4000 is far larger than the other amounts in this file (at most 1000), and it
                // targets 12222, which no summon here places.
                AdjustDodge(1, 4000, 12222);

                return true;
            }
            return false;
        }

        //小火&小雪
        public bool Event_2()
        {
            if(MyRoundNum == 2)
            {
                ShowStory(103502);
                Summon(0,13, 10, 13196, 60);
                Summon(0, 13, 11, 13197, 60);
                Summon(0, 14, 10, 13198, 60);
                Summon(0, 14, 11, 13199, 60);
                return true;
            }
            return false;
        }

        //王老大
        public bool Event_3()
        {
            if(MyRoundNum == 3)
            {
                ShowStory(103503);
                AdjustDodge(1,-200,-1);
                Summon(0, 10, 2, 22179, 120);
                Summon(0, 11, 2, 22180, 120);
                Summon(0, 12, 2, 22182, 120);
                Summon(0, 13, 2, 22230, 120);
                Summon(0, 14, 2, 22231, 120);
                // Each id summoned just above gets +1000 hit rate under the same leading argument
                // 0.
                AdjustHitRate(0, 1000, 22179);
                AdjustHitRate(0, 1000, 22180);
                AdjustHitRate(0, 1000, 22182);
                AdjustHitRate(0, 1000, 22230);
                AdjustHitRate(0, 1000, 22231);

                return true;
            }
            return false;
        }


        //四回合敌方撤退
        public bool Event_4()
        {
            if(EnemyRoundNum == 4)
            {
                ShowStory(103504);
                Retreat(1,-1);
                return true;
            }
            return false;
        }
    }
}
