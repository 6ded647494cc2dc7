/*
 * When MyRoundNum is 1, summons four side-0 units, 13301, 13309, 13310 and 13201, without any flag
 * guard. Six destroy handlers each show a story and call AddFlag with the id they watched.
 * ScriptCombat_6130 and ScriptCombat_6157 test the first four flags before summoning those units,
 * and 6157 also tests 10457 and 10458.
 */
namespace ClientLogic
{
    public class ScriptCombat_6129 : CombatEventListener
    {
        //万尸来袭
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(612901);
                Summon(0, 1, 10, 13301, 0);
                Summon(0, 1, 11, 13309, 0);
                Summon(0, 1, 12, 13310, 0);
                Summon(0, 1, 13, 13201, 0);
                return true;
            }
            return false;
        }
        //不可思议
        public bool Event_2()
        {

            if (UnitDestory(13301))
            {
                ShowStory(612902);
                AddFlag(13301);
                return true;
            }
            return false;
        }
        //誓言
        public bool Event_3()
        {
            if (UnitDestory(13309))
            {
                ShowStory(612903);
                AddFlag(13309);
                return true;
            }
            return false;
        }
        //倔强
        public bool Event_4()
        {
            if (UnitDestory(13310))
            {
                ShowStory(612904);
                AddFlag(13310);
                return true;
            }
            return false;
        }
        //麻烦制造者
        public bool Event_5()
        {
            if (UnitDestory(13201))
            {
                ShowStory(612905);
                AddFlag(13201);
                return true;
            }
            return false;
        }
        // 混杂大军
        public bool Event_7()
        {
            // Neither 10457 nor 10458 appears in this class's Summon calls; the flags recorded by
            // these two handlers are what ScriptCombat_6157's Event_5 checks.
            if (UnitDestory(10457))
            {
                ShowStory(612907);
                AddFlag(10457);
                return true;
            }
            return false;
        }
        //残缺的五面混沌巨兽
        public bool Event_8()
        {
            if (UnitDestory(10458))
            {
                ShowStory(612908);
                AddFlag(10458);
                return true;
            }
            return false;
        }
    }
}
