
/*
 * Round 1 shows a story and summons units 13670 and 13294 with first argument 0. The second
 * EnemyRoundNum round summons 13610–13612 with first argument 1. Event_4 to Event_8 cover all five
 * summoned units, each showing a story and recording a flag with the unit's id when it is
 * destroyed. No event here reads a flag, so every summon is unconditional.
 */
namespace ClientLogic
{
    public class ScriptCombat_5442 : CombatEventListener
    {
        public ScriptCombat_5442()
        {
        }

        public  bool Event_1() 
        {
            if (MyRoundNum == 1)
            {
            ShowStory(544201);
            Summon(0, 13, 11, 13670, 60);
            Summon(0, 14, 12, 13294, 60);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_2() 
        {
            if (EnemyRoundNum == 2)
            {
            ShowStory(544202);
            Summon(1, 2, 8, 13610, 240);
            Summon(1, 1, 7, 13611, 240);
            Summon(1, 0, 7, 13612, 240);
            return true;
            }
            return false;
        }

        public  bool Event_4() 
        {
            // Story ids pair with event numbers (Event_4 gives 544204), though 13294 is watched
            // before 13670, the reverse of the order in which they are summoned.
            if (UnitDestory(13294))
            {
            ShowStory(544204);
            AddFlag(13294);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_5() 
        {
            if (UnitDestory(13670))
            {
            ShowStory(544205);
            AddFlag(13670);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_6() 
        {
            // Event_6 to Event_8 watch the three units from Event_2, in the same order they were
            // summoned.
            if (UnitDestory(13610))
            {
            ShowStory(544206);
            AddFlag(13610);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_7() 
        {
            if (UnitDestory(13611))
            {
            ShowStory(544207);
            AddFlag(13611);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_8() 
        {
            if (UnitDestory(13612))
            {
            ShowStory(544208);
            AddFlag(13612);
            return true;
            }
            return false;
        }
        
    }
}
