/*
 * Combat script that mixes a player-round trigger with enemy-round triggers: Event_1 tests
 * MyRoundNum, while Event_2 and Event_3 test EnemyRoundNum at 2 and 3. Event_6 to Event_9 record,
 * without any story entry, the destruction of ids 14006 to 14009, which Event_3 summons.
 * ScriptCombat_6428 reads those same flags with ExitFlag before summoning the ids again.
 */
namespace ClientLogic
{
    public class ScriptCombat_6427  : CombatEventListener

    { public ScriptCombat_6427()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(642701);
                Summon(0, 2, 7, 14326, 330);
                Summon(0, 7, 9, 14326, 330);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_2()
        {
            if (EnemyRoundNum == 2)
            {
                ShowStory(642702);
                // Id 14717 is summoned three times here and three more times in Event_3. No method
                // in this class watches it, so no flag records its destruction.
                Summon(1, 12, 5, 14717, 150);
                Summon(1, 12, 9, 14717, 150);
                Summon(1, 10, 0, 14717, 150);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_3()
        {
            if (EnemyRoundNum == 3)
            {
                ShowStory(642703);
                Summon(1, 12, 3, 14717, 150);
                Summon(1, 12, 1, 14717, 150);
                Summon(1, 9, 0, 14717, 150);
                Summon(1, 12, 6, 14006, 150);
                Summon(1, 12, 7, 14007, 150);
                Summon(1, 12, 8, 14008, 150);
                Summon(1, 12, 9, 14009, 150);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_6()
        {
            if (UnitDestory(14006))
            {
                // Unlike most flag methods in these scripts, this one shows no story entry and
                // only records the id.
                AddFlag(14006);
                return true;
            }

            return false;//事件未触发
        }
        public bool Event_7()
        {
            if (UnitDestory(14007))
            {
                AddFlag(14007);
                return true;
            }

            return false;//事件未触发
        }
        public bool Event_8()
        {
            if (UnitDestory(14008))
            {
                AddFlag(14008);
                return true;
            }

            return false;//事件未触发
        }
        public bool Event_9()
        {
            if (UnitDestory(14009))
            {
                AddFlag(14009);
                return true;
            }

            return false;//事件未触发
        }

    }
}
