/*
 * Scripts three timed waves. Event_1 fills the field on MyRoundNum 1, Event_2 adds eight units on
 * EnemyRoundNum 3, and Event_3 on MyRoundNum 4 brings back the units whose ids were not flagged as
 * destroyed. The Event_3 ids match those flagged by the 6326 handlers (13867 to 13870) and the
 * 6325 handlers (13311 to 13314), so losses in those battles thin this wave.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ClientLogic
{
    public class ScriptCombat_6342 : CombatEventListener
    {
        /// <summary>
        /// Seventeen units are summoned with first argument 1 and six with 0; none is guarded, so
        /// the round-one layout is always the same.
        /// </summary>
        public bool Event_1()
        {
            //当前回合数判断
            if (MyRoundNum == 1)
            {
                ShowStory(634201);
                //倒数第1排
                Summon(1, 10, 7, 11034, 120);
                Summon(1, 11, 6, 11035, 120);
                Summon(1, 12, 6, 11036, 120);
                Summon(1, 13, 5, 11037, 120);
                Summon(1, 14, 5, 11038, 120);
                //倒数第2排
                Summon(1, 10, 5, 13144, 120);
                Summon(1, 11, 4, 13145, 120);
                Summon(1, 12, 4, 13146, 120);
                Summon(1, 13, 3, 13147, 120);
                 
                //倒数3排
                Summon(1, 4, 5, 22648, 120);
                Summon(1, 5, 4, 22649, 120);
                Summon(1, 6, 6, 22650, 120);
                Summon(1, 7, 5, 22651, 120);

                Summon(1, 7, 8, 22652, 120);
                Summon(1, 8, 8, 22653, 120);
                Summon(1, 9, 9, 22654, 120);
                Summon(1, 10, 9, 22655, 120);

                //我方大保镖
                //后排
                Summon(0, 6, 13, 11931, 300);
                Summon(0, 5, 13, 11932, 300);
                Summon(0, 4, 14, 11933, 300);
                Summon(0, 3, 14, 11934, 300);
                Summon(0, 2, 15, 13761, 300);
                Summon(0, 1, 15, 13762, 300);
   
                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            //当前回合数判断
            if (EnemyRoundNum == 3)
            {
                ShowStory(634202);
                //倒数3排
                Summon(1, 18, 14, 22656,60);
                Summon(1, 18, 15, 22657, 60);
                Summon(1, 18, 16, 22658, 60);
                Summon(1, 18, 17, 22659, 60);

                Summon(1, 19, 14, 22660, 60);
                Summon(1, 19, 15, 22661, 60);
                Summon(1, 19, 16, 22662, 60);
                Summon(1, 19, 17, 22663, 60);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Each of the eight summons depends only on its own flag. For example, if 13311 and 13868
        /// were flagged earlier, six units appear. They use columns 18 and 19, rows 14 to 17, the
        /// same cells named in Event_2.
        /// </summary>
        public bool Event_3()
        {
            //当前回合数判断
            if (MyRoundNum == 4)
            {
                ShowStory(634203);
                if (!ExitFlag(13867))
                    Summon(1, 19, 14, 13867, 60);
                if (!ExitFlag(13868))
                    Summon(1, 19, 15, 13868, 60);
                if (!ExitFlag(13869))
                    Summon(1, 19, 16, 13869, 60);
                if (!ExitFlag(13870))
                    Summon(1, 19, 17, 13870, 60);

                if (!ExitFlag(13311))
                    Summon(1, 18, 14, 13311, 60);
                if (!ExitFlag(13312))
                    Summon(1, 18, 15, 13312, 60);
                if (!ExitFlag(13313))
                    Summon(1, 18, 16, 13313, 60);
                if (!ExitFlag(13314))
                    Summon(1, 18, 17, 13314, 60);

                return true;
            }
            return false;
        }
    }
}
