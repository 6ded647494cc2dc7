/*
 * Scripts a larger battle that reuses unit ids from the 6242 script. On round one, Event_1 places
 * a few fixed units and many more, each guarded by ExitFlag, so any id flagged as destroyed
 * earlier stays out. Event_3 adds two units on round three, and Event_2 triggers a retreat once
 * the fight has run long and few units are left. The remaining events each watch one id, show a
 * story on its destruction and flag it. The 6244 and 6257 scripts read those flags in their
 * guards, so a unit destroyed here also drops out of their openings.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class ScriptCombat_6243 : CombatEventListener
    {
        /// <summary>
        /// Only round 1 runs this placement. 12791, 11039, 12217, 12218, 11462 and the seven units
        /// at the end of the block are placed unconditionally; every other summon checks its own
        /// flag first, so the opening shrinks by one unit for each id already flagged.
        /// </summary>
        public bool Event_1()
        {
            //当前回合数判断
            if (MyRoundNum == 1)
            {
                ShowStory(624301);
                //第二排
                Summon(0, 4, 7, 12791, 300);
                Summon(0, 3, 7, 11039, 300);
                Summon(0, 2, 8, 12217, 300);
                Summon(0, 1, 8, 12218, 300);
                //第三排
                Summon(0, 8, 11, 11462, 300);
                if (!ExitFlag(11436)) 
                    Summon(0, 8, 9, 11436, 300);
                if (!ExitFlag(11010)) 
                    Summon(0, 7, 9, 11010, 300);
                if (!ExitFlag(11398)) 
                    Summon(0, 6, 10, 11398, 300);
                if (!ExitFlag(13107)) 
                    Summon(0, 5, 10, 13107, 300);
                //第四排
                if (!ExitFlag(21374)) 
                    Summon(0, 4, 11, 21374, 300);
                if (!ExitFlag(21375)) 
                    Summon(0, 3, 11, 21375, 300);
                if (!ExitFlag(21376)) 
                    Summon(0, 2, 12, 21376, 300);
                if (!ExitFlag(21377)) 
                    Summon(0, 1, 12, 21377, 300);
                //后排
                if (!ExitFlag(10755)) 
                    Summon(0, 7, 11, 10755, 300);
                if (!ExitFlag(10421)) 
                    Summon(0, 6, 12, 10421, 300);
                if (!ExitFlag(13864)) 
                    Summon(0, 5, 12, 13864, 300);
                if (!ExitFlag(22587))
                    Summon(0, 4, 13, 22587, 300);
                if (!ExitFlag(22588))
                    Summon(0, 3, 13, 22588, 300);
                if (!ExitFlag(22592))
                    Summon(0, 2, 14, 22592, 300);
                //敌方左边兵
                if (!ExitFlag(10742))
                    Summon(1, 10, 4, 10742, 120);
                if (!ExitFlag(10743))
                    Summon(1, 11, 3, 10743, 120);
                if (!ExitFlag(10744))
                    Summon(1, 12, 5, 10744, 120);
                if (!ExitFlag(10745))
                    Summon(1, 13, 4, 10745, 120);
                if (!ExitFlag(13704))
                    Summon(1, 12, 3, 13704, 120);
                if (!ExitFlag(13705))
                    Summon(1, 14, 4, 13705, 120);
                if (!ExitFlag(13623))
                    Summon(1, 13, 2, 13623, 120);
                if (!ExitFlag(13624))
                    Summon(1, 15, 3, 13624, 120);
                //敌方后排兵
                Summon(1, 16, 11, 11480, 60);
                Summon(1, 17, 11, 11481, 60);
                Summon(1, 18, 12, 11482, 60);
                Summon(1, 15, 12, 11081, 60);
                Summon(1, 16, 13, 11082, 60);
                Summon(1, 17, 13, 11083, 60);
                Summon(1, 18, 14, 11084, 60);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same threshold as the other scripts: MyRoundNum at least 5 and MyUnitNum at most 2. For
        /// example, round 7 with 2 units retreats, but round 7 with 3 units does not.
        /// </summary>
        public bool Event_2()
        {
            //当前回合数判断
            if (MyRoundNum >= 5 && MyUnitNum <= 2)
            {
                ShowStory(624302);
                Retreat(1, -1);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fires only on round 3 and summons 10501 and 10502 without a flag check; Event_21 and
        /// Event_22 flag them when they are destroyed, and the 6244 setup reads those flags.
        /// </summary>
        public bool Event_3()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(624303);
                Summon(1, 14, 1, 10501, 120);
                Summon(1, 15, 0, 10502, 120);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Event_4 to Event_19, Event_21 and Event_22 each pair UnitDestory with AddFlag on the
        /// same id, showing a story first; the flag is what the ExitFlag guards in the setups test.
        /// </summary>
        public bool Event_4()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(13704))
            {
                ShowStory(622704);
                AddFlag(13704);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(13705))
            {
                ShowStory(622705);
                AddFlag(13705);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(13623))
            {
                ShowStory(622706);
                AddFlag(13623);
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(13624))
            {
                ShowStory(622707);
                AddFlag(13624);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Event_8 to Event_11 watch 10742 to 10745 and show the same story ids, 622606 to 622609,
        /// as the 6242 handlers for those units, so either battle records the same flag.
        /// </summary>
        public bool Event_8()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10742))
            {
                ShowStory(622606);
                AddFlag(10742);
                return true;
            }
            return false;
        }
        public bool Event_9()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10743))
            {
                ShowStory(622607);
                AddFlag(10743);
                return true;
            }
            return false;
        }
        public bool Event_10()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10744))
            {
                ShowStory(622608);
                AddFlag(10744);
                return true;
            }
            return false;
        }
        public bool Event_11()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10745))
            {
                ShowStory(622609);
                AddFlag(10745);
                return true;
            }
            return false;
        }
        /// <summary>
        /// The 6244 and 6257 setups test the flags for 11436, 11010, 11398 and 13107 set here
        /// before placing those units.
        /// </summary>
        public bool Event_12()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(11436))
            {
                ShowStory(622711);
                AddFlag(11436);
                return true;
            }
            return false;
        }
        public bool Event_13()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(11010))
            {
                ShowStory(622712);
                AddFlag(11010);
                return true;
            }
            return false;
        }
        public bool Event_14()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(11398))
            {
                ShowStory(622713);
                AddFlag(11398);
                return true;
            }
            return false;
        }
        public bool Event_15()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(13107))
            {
                ShowStory(622714);
                AddFlag(13107);
                return true;
            }
            return false;
        }
        /// <summary>
        /// The 6244 and 6257 setups also test the flags for 21374 to 21377 set here.
        /// </summary>
        public bool Event_16()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(21374))
            {
                ShowStory(622804);
                AddFlag(21374);
                return true;
            }
            return false;
        }
        public bool Event_17()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(21375))
            {
                ShowStory(622805);
                AddFlag(21375);
                return true;
            }
            return false;
        }
        public bool Event_18()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(21376))
            {
                ShowStory(622806);
                AddFlag(21376);
                return true;
            }
            return false;
        }
        public bool Event_19()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(21377))
            {
                ShowStory(622807);
                AddFlag(21377);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Within this class only Event_3 summons 10501 and 10502, so these two handlers have a
        /// unit to watch only after round 3.
        /// </summary>
        public bool Event_21()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10501))
            {
                ShowStory(624321);
                AddFlag(10501);
                return true;
            }
            return false;
        }
        public bool Event_22()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10502))
            {
                ShowStory(624322);
                AddFlag(10502);
                return true;
            }
            return false;
        }
    }
}
