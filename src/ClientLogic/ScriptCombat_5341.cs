
/*
 * A short battle: round 1 summons three units (15616 twice, with different arguments), and
 * destroying unit 15433 shows a story and calls Retreat(1, -1) without recording a flag.
 */
namespace ClientLogic
{
    public class ScriptCombat_5341 : CombatEventListener
    {
        public ScriptCombat_5341()
        {
        }

        public  bool Event_1() 
        {
            if (MyRoundNum == 1)
            {
            Summon(0, 11, 10, 15433, 0);
            Summon(0, 10, 11, 15616, 0);
            Summon(0, 11, 11, 15616, 0);
            return true;
            }
            return false;
        }
/// <summary>
/// Fires on 15433's destruction regardless of the round number.
/// </summary>
public  bool Event_2() 
        {
            if (UnitDestory(15433))
            {
            ShowStory(534102);
            Retreat(1, -1);
            return true;
            }
            return false;
        }
        
    }
}
