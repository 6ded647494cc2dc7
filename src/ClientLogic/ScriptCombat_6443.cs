/*
 * Combat script that summons three units with first argument 0 on MyRoundNum 1. On EnemyRoundNum
 * 1, 2 and 3 it summons four copies of 12440 each time, with second argument 19 and third
 * arguments 10 to 13, then 6 to 9, then 2 to 5. No method here watches or flags any id.
 */
namespace ClientLogic
{
    public class ScriptCombat_6443 : CombatEventListener

    {
        public ScriptCombat_6443()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(644301);
                Summon(0, 5, 12, 14311, 0);
                Summon(0, 5, 13, 14311, 0);
                Summon(0, 5, 14, 14312, 0);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_2()
        {
            // Each later wave lowers the third argument by four, so the three waves cover 2 to 13
            // with no pair repeated.
            if (EnemyRoundNum == 1)
            {
                ShowStory(644302);
                Summon(1, 19, 10, 12440, 120);
                Summon(1, 19, 11, 12440, 120);
                Summon(1, 19, 12, 12440, 120);
                Summon(1, 19, 13, 12440, 120);
              
              

                return true;
            }
            return false;//事件未触发
        }
        public bool Event_3()
        {
            if (EnemyRoundNum == 2)
            {
                ShowStory(644303);
                Summon(1, 19, 6, 12440, 120);
                Summon(1, 19, 7, 12440, 120);
                Summon(1, 19, 8, 12440, 120);
                Summon(1, 19, 9, 12440, 120);
               

                return true;
            }
            return false;//事件未触发
        }
        public bool Event_4()
        {
            if (EnemyRoundNum == 3)
            {
                ShowStory(644304);
                Summon(1, 19, 2, 12440, 120);
                Summon(1, 19, 3, 12440, 120);
                Summon(1, 19, 4, 12440, 120);
                Summon(1, 19, 5, 12440, 120);               

                return true;
            }
            return false;//事件未触发
        }

    }
}
