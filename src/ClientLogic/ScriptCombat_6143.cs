/*
 * When MyRoundNum is 1, adds side-0 units 13304 and 13305 if unflagged, plus six unguarded side-1
 * units. When MyRoundNum is 4, Event_2 shows a story and calls Retreat(1, -1). Destroy handlers
 * for 13304, 13305, 13702 and 13605 each show a story and record the flag for that id.
 */
namespace ClientLogic
{
    public class ScriptCombat_6143 : CombatEventListener
    {
        //镜花水月
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(614301);
                if (!ExitFlag(13304))
                {
                    Summon(0, 1, 12, 13304, 240);
                }
                if (!ExitFlag(13305))
                {
                    Summon(0, 2, 13, 13305, 240);
                }
                // These six side-1 summons have no ExitFlag guard and use final argument 60; none
                // of their ids is watched by a handler in this class.
                Summon(1, 13, 11, 22111, 60);
                Summon(1, 13, 12, 22112, 60);
                Summon(1, 13, 13, 22114, 60);
                Summon(1, 14, 10, 22115, 60);
                Summon(1, 15, 9, 22116, 60);
                Summon(1, 16, 9, 22117, 60);
                return true;
            }
            return false;
        }
        //生存的实验品
        public bool Event_2()
        {
            // Matches only when MyRoundNum is exactly 4.
            if (MyRoundNum == 4)
            {
                ShowStory(614302);
                Retreat(1, -1);
                return true;
            }
            return false;
        }
        //离穆戈还有很远
        public bool Event_4()
        {
            if (UnitDestory(13304))
            {
                ShowStory(612504);
                AddFlag(13304);
                return true;
            }
            return false;
        }
        //牵制真不是人干的活
        public bool Event_5()
        {
            if (UnitDestory(13305))
            {
                ShowStory(612505);
                AddFlag(13305);
                return true;
            }
            return false;
        }
        //致四面混沌巨兽
        public bool Event_6()
        {
            // The flag for 13702 is what ScriptCombat_6157's Event_2 checks before summoning
            // 13702.
            if (UnitDestory(13702))
            {
                ShowStory(614306);
                AddFlag(13702);
                return true;
            }
            return false;
        }
        //彷徨的精灵
        public bool Event_7()
        {
            if (UnitDestory(13605))
            {
                ShowStory(614307);
                AddFlag(13605);
                return true;
            }
            return false;
        }
    }
}
