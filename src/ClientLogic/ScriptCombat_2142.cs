/*
 * Sets up a round-1 field of nine units, all summoned with a first and a last argument of 0, and
 * records which of them are destroyed. Units 15401, 15402 and 15403 each get a story and an
 * AddFlag, while 11630 to 11635 are flagged silently. Event_4 of ScriptCombat_2143 reads all nine
 * flags: a flag on any of 15401 to 15403 cancels its round-1 summons, and flags on 11630 to 11635
 * leave those units out.
 */
using UnityEngine;
using ClientLogic;

namespace ClientLogic
{
    public class ScriptCombat_2142 : CombatEventListener
    {
        /*关卡2142
        */
        public ScriptCombat_2142()
        {
        }
        // 第一回合，开始
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(214201);      //对话
                // No ExitFlag guard is applied here, unlike the summons of the same ids in
                // ScriptCombat_2143 Event_4.
                Summon(0, 2, 11, 15401, 0);
                Summon(0, 7, 9, 15402, 0);
                Summon(0, 9, 7, 15403, 0);
                Summon(0, 2, 9, 11630, 0);
                Summon(0, 0, 9, 11631, 0);
                Summon(0, 4, 9, 11632, 0);
                Summon(0, 2, 8, 11633, 0);
                Summon(0, 2, 10, 11634, 0);
                Summon(0, 1, 7, 11635, 0);

                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            // Any single flag written by Event_2 to Event_4 is enough to make ScriptCombat_2143
            // Event_4 return false, because that event needs all three ids unflagged.
            if (UnitDestory(15401))
            {
                ShowStory(214202);      //对话
                AddFlag(15401);
                return true;
            }
            return false;
        }
        public bool Event_3()
        {
            if (UnitDestory(15402))
            {
                ShowStory(214203);      //对话
                AddFlag(15402);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            if (UnitDestory(15403))
            {
                ShowStory(214204);      //对话
                AddFlag(15403);
                return true;
            }
            return false;
        }
        //驻防不在墙内的城堡时刻检查，被破坏时添加死亡cg标记
        public bool Event_20()
        {
            if (UnitDestory(11630))
            {
                AddFlag(11630);
                return true;
            }
            return false;
        }
        //驻防不在墙内的城堡时刻检查，被破坏时添加死亡cg标记
        public bool Event_21()
        {
            if (UnitDestory(11631))
            {
                AddFlag(11631);
                return true;
            }
            return false;
        }
        //驻防不在墙内的城堡时刻检查，被破坏时添加死亡cg标记
        public bool Event_22()
        {
            if (UnitDestory(11632))
            {
                AddFlag(11632);
                return true;
            }
            return false;
        }
        //驻防不在墙内的城堡时刻检查，被破坏时添加死亡cg标记
        public bool Event_23()
        {
            if (UnitDestory(11633))
            {
                AddFlag(11633);
                return true;
            }
            return false;
        }
        //驻防不在墙内的城堡时刻检查，被破坏时添加死亡cg标记
        public bool Event_24()
        {
            if (UnitDestory(11634))
            {
                AddFlag(11634);
                return true;
            }
            return false;
        }
        //驻防不在墙内的城堡时刻检查，被破坏时添加死亡cg标记
        public bool Event_25()
        {
            if (UnitDestory(11635))
            {
                AddFlag(11635);
                return true;
            }
            return false;
        }
    }
}
