/*
 * When MyRoundNum is 1, always summons 13623 and 13624. When EnemyRoundNum is 5, a second group
 * appears, in which only 13703 is guarded by ExitFlag. Destroy handlers add flags for 13703, 13623
 * and 13624, while Event_6 for 13606 only shows a story. The 13623 and 13624 flags feed the
 * ExitFlag checks in ScriptCombat_6127 and 6157.
 */
namespace ClientLogic
{
    public class ScriptCombat_6141 : CombatEventListener
    {
        //领死
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(614101);
                Summon(0, 8, 13, 13623, 0);
                Summon(0, 9, 12, 13624, 0);
                return true;
            }
            return false;
        }
        //来领回去
        public bool Event_2()
        {
            // Keyed to the enemy counter, not MyRoundNum, so it fires when EnemyRoundNum is
            // exactly 5.
            if (EnemyRoundNum == 5)
            {
                ShowStory(614102);
                if (!ExitFlag(13703))
                {
                    Summon(1, 16, 13, 13703, 90);
                }
                // 13606 and the two calls after it run even if flags for their ids exist; only
                // 13703 can be skipped.
                Summon(1, 16, 14, 13606, 90);
                Summon(1, 15, 12, 22143, 90);
                Summon(1, 15, 13, 22144, 90);
                return true;
            }
            return false;
        }
        //未来君主
        public bool Event_3()
        {
            if (UnitDestory(13703))
            {
                ShowStory(612603);
                AddFlag(13703);
                return true;
            }
            return false;
        }
        //绊马索
        public bool Event_4()
        {
            if (UnitDestory(13623))
            {
                ShowStory(614104);
                AddFlag(13623);
                return true;
            }
            return false;
        }
        //人材
        public bool Event_5()
        {
            if (UnitDestory(13624))
            {
                ShowStory(614105);
                AddFlag(13624);
                return true;
            }
            return false;
        }
        //突破防线
        public bool Event_6()
        {
            if (UnitDestory(13606))
            {
                ShowStory(614106);
                return true;
            }
            return false;
        }
    }
}
