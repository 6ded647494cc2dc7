/*
 * Combat script that summons 15201 to 15203 with first argument 0 on MyRoundNum 1, and 15215 to
 * 15217 with first argument 1 on round 3, with no ExitFlag guards. Its flag methods reuse the ids
 * and story entries of other scripts. Event_11 to Event_13 match ScriptCombat_6429's methods for
 * 15211 to 15213. Event_15 to Event_17 show ScriptCombat_6428's story entries 642808 to 642810 for
 * 15215 to 15217.
 */
namespace ClientLogic
{
    public class ScriptCombat_6441 : CombatEventListener

    {
        public ScriptCombat_6441()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(644101);
                Summon(0, 2, 13, 15201, 0);
                Summon(0, 6, 13, 15202, 0);
                Summon(0, 10, 13, 15203, 0);
                
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_2()
        {
            // Event_2 fires on round 3, not round 2. Unlike in ScriptCombat_6428, these summons
            // run even if the ids were already flagged.
            if (MyRoundNum == 3)
            {
                ShowStory(644102);
                    Summon(1, 0, 1, 15215, 210);
                    Summon(1, 1, 0, 15216, 210);
                    Summon(1, 1, 1, 15217, 210);
                   

                return true;
            }
            return false;//事件未触发
        }
      
        public bool Event_11()
        {
            // No method in this class summons any of 15211 to 15213.
            if (UnitDestory(15211))
            {
                ShowStory(642911);
                AddFlag(15211);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_12()
        {
            if (UnitDestory(15212))
            {
                ShowStory(642912);
                AddFlag(15212);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_13()
        {
            if (UnitDestory(15213))
            {
                ShowStory(642913);
                AddFlag(15213);
                return true;
            }
            return false;//事件未触发
        }
        
        public bool Event_15()
        {
            if (UnitDestory(15215))
            {
                ShowStory(642808);
                AddFlag(15215);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_16()
        {
            if (UnitDestory(15216))
            {
                ShowStory(642809);
                AddFlag(15216);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_17()
        {
            if (UnitDestory(15217))
            {
                ShowStory(642810);
                AddFlag(15217);
                return true;
            }
            return false;//事件未触发
        }


    }
}
