/*
 * Combat script that summons three units with first argument 0 on MyRoundNum 1, then watches eight
 * ids with UnitDestory. Each watch shows a story entry numbered 6442 followed by the event number
 * and records the id with AddFlag. Event_10 calls Retreat(1, -1) on round 6. None of the watched
 * ids is summoned in this class, and ScriptCombat_6457 passes all eight to ExitFlag before
 * summoning them.
 */
namespace ClientLogic
{
    public class ScriptCombat_6442 : CombatEventListener

    {
        public ScriptCombat_6442()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(644201);
                Summon(0, 2, 12, 14311, 0);
                Summon(0, 2, 13, 14311, 0);
                Summon(0, 2, 14, 14312, 0);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_2()
        {
            // A flag set here makes ScriptCombat_6457 skip the matching summon. For example,
            // flagging 13802 removes its guarded summon from that script's Event_2.
            if (UnitDestory(13802))
            {
                ShowStory(644202);
                AddFlag(13802);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_3()
        {
            if (UnitDestory(13623))
            {
                ShowStory(644203);
                AddFlag(13623);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_4()
        {
            if (UnitDestory(13624))
            {
                ShowStory(644204);
                AddFlag(13624);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_5()
        {
            if (UnitDestory(13625))
            {
                ShowStory(644205);
                AddFlag(13625);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_6()
        {
            if (UnitDestory(13706))
            {
                ShowStory(644206);
                AddFlag(13706);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_7()
        {
            if (UnitDestory(13707))
            {
                ShowStory(644207);
                AddFlag(13707);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_8()
        {
            if (UnitDestory(13806))
            {
                ShowStory(644208);
                AddFlag(13806);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_9()
        {
            if (UnitDestory(13807))
            {
                ShowStory(644209);
                AddFlag(13807);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_10()
        {
            // This is the only round trigger after Event_1. It tests MyRoundNum alone, so it fires
            // on round 6 whichever flag events have fired.
            if(MyRoundNum == 6)
            {
                ShowStory(644210);
                Retreat(1,-1);
                return true;
            }
            return false;//事件未触发
        }
    }
}
