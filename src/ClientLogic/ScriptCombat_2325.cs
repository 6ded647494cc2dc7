/*
 * Shows a dialog on round 1 and sends reinforcements on EnemyRoundNum 3. When 15305 is destroyed,
 * it flags 15305, then shows a dialog and calls Retreat(1, -1). ScriptCombat_2327 and 2341 test
 * that flag before their extra summons.
 */
using UnityEngine;
using ClientLogic;


namespace ClientLogic
{
    public class ScriptCombat_2325 : CombatEventListener
    {
        /*关卡2325
         * 
        */
        public ScriptCombat_2325()
        {
        }
        // 第1回合，开始
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(232501);      //对话

                return true;
            }
            return false;
        }

        // 胜利条件
        public bool Event_2()
        {
            if (UnitDestory(15305))
            {
                // AddFlag runs before the dialog and Retreat, so the flag is already set when
                // Retreat is called.
                AddFlag(15305);
                ShowDialog(232511);      //对话

                Retreat(1, -1);
                return true;
            }
            return false;
        }
        //敌军增发援军
        public bool Event_3()
        {
            if (EnemyRoundNum == 3)
            {
                ShowDialog(232521);      //对话
                // All four calls pass 11610, so the same id is summoned four times.
                Summon(1, 9, 4, 11610, 120);
                Summon(1, 9, 5, 11610, 120);
                Summon(1, 2, 1, 11610, 180);
                Summon(1, 2, 2, 11610, 180);
                return true;
            }
            return false;
        }
    }
}
