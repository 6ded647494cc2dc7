
/*
 * Round 1 shows a dialog, applies AdjusteDefend(0, -100, id) and AdjustDodge(0, -500, id) to units
 * 125, 713 and 714, and then summons three units. When any of those three units is destroyed, a
 * second dialog plays and AdjustHitRate(0, 500, -1) is called. Round 2 shows a story and summons
 * units 10350–10353.
 */
namespace ClientLogic
{
    public class ScriptCombat_5345 : CombatEventListener
    {
        public ScriptCombat_5345()
        {
            
        }
        public bool Event_1()
        {
            if(MyRoundNum == 1)
            {
            ShowDialog(534501);
            AdjusteDefend(0, -100, 125);
            AdjusteDefend(0, -100, 713);
            AdjusteDefend(0, -100, 714);
            AdjustDodge(0, -500, 125);
            AdjustDodge(0, -500, 713);
            AdjustDodge(0, -500, 714);
            Summon(0 , 12 , 8 , 11017 , 60 );
            Summon(0 , 11 , 10 , 23223 , 60 );
            Summon(0 , 12 , 11 , 23226 , 60 );
            return true;
            }
            return false;
        }

        public bool Event_2()
        {
            // The || stops at the first destroyed unit it finds, so 713 and 714 are not queried
            // once 125 reports true; the same dialog and adjustment follow whichever unit it was.
            if(UnitDestory(125) || UnitDestory(713) || UnitDestory(714))
            {
            ShowDialog(534511);
            AdjustHitRate(0 , 500 , -1);
            return true;
            }
            return false;
        }

        public bool Event_3()
        {
            if(MyRoundNum == 2)
            {
            ShowStory(534531);
            Summon(1 , 14 , 12 , 10350 , 0 );
            Summon(1 , 14 , 13 , 10351 , 0 );
            Summon(1 , 14 , 14 , 10352 , 0 );
            Summon(1 , 14 , 15 , 10353 , 0 );
            return true;
            }
            return false;
        }
    }
}
