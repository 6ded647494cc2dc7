/*
 * Scripted events for particular chapter battles, one CombatEventListener subclass per battle.
 * Each Event_N method tests a condition (a round number, a destroyed unit, a unit count or flags)
 * and, when it holds, shows dialog or story, summons units, adjusts stats or retreats, then
 * returns true; otherwise it returns false. All helpers and counters come from
 * CombatEventListener. Flag ids reuse unit ids: destruction events call AddFlag with the destroyed
 * unit's id, and later events, in the same class and in other battles, guard each Summon with
 * ExitFlag on that same id.
 */
using System;
using ClientLogic;
using Common;
using UnityEngine;
using Common.MyLinq;
using Random = UnityEngine.Random;

namespace ClientLogic
{
    //第二章   ----  以下是第二章特殊情况  ----  Start
    //第二章1度失败事件
    public class ScriptCombat_1125 : CombatEventListener
    {
        /// <summary>
        /// Tests only the player's round number, so it acts on round one and on no other round.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(112510);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Summons 4301, 4302 and 4303 on round two with no flag guard. Event_3 to Event_5 then
        /// flag each of them when it is destroyed.
        /// </summary>
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                ShowDialog(112523);
                Summon(0, 1, 8, 4301, 330);
                Summon(0, 2, 9, 4302, 330);
                Summon(0, 3, 9, 4303, 330);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Flags 4301 on destruction. The later battles check this same id with ExitFlag before
        /// summoning 4301 again; Event_4 and Event_5 do the same for 4302 and 4303.
        /// </summary>
        public bool Event_3()
        {
            if (UnitDestory(4301))
            {
                ShowDialog(112502);
                AddFlag(4301);
                return true;
            }

            return false;
        }

        public bool Event_4()
        {
            if (UnitDestory(4302))
            {
                ShowDialog(112503);
                AddFlag(4302);
                return true;
            }

            return false;
        }

        public bool Event_5()
        {
            if (UnitDestory(4303))
            {
                ShowDialog(112504);
                AddFlag(4303);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Destroying 11103 shows a story, summons 11104 and 11107, and flags 11103. Event_7 and
        /// Event_8 then flag the two summoned units when they fall.
        /// </summary>
        public bool Event_6()
        {
            if (UnitDestory(11103))
            {
                ShowStory(112506);
                Summon(1, 6, 2, 11104, 150);
                Summon(1, 4, 1, 11107, 150);
                AddFlag(11103);
                return true;
            }

            return false;
        }

        public bool Event_7()
        {
            if (UnitDestory(11104))
            {
                AddFlag(11104);
                return true;
            }

            return false;
        }

        public bool Event_8()
        {
            if (UnitDestory(11107))
            {
                AddFlag(11107);
                return true;
            }

            return false;
        }
    }
    
    //第二章2度失败事件
    public class ScriptCombat_1126 : CombatEventListener
    {
        /// <summary>
        /// When 11108 is destroyed, this flags it and summons 11206, 11104 and 11105, each only if
        /// its id is not flagged. 11104 is one of the ids ScriptCombat_1125 flags.
        /// </summary>
        public bool Event_1()
        {
            if (UnitDestory(11108))
            {
                ShowDialog(112610);
                AddFlag(11108);
                if (!ExitFlag(11206))
                {
                    Summon(1, 7, 6, 11206, 180);
                }

                if (!ExitFlag(11104))
                {
                    Summon(1, 7, 5, 11104, 180);
                }

                if (!ExitFlag(11105))
                {
                    Summon(1, 7, 4, 11105, 180);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Event_2 to Event_4 each flag one of the units Event_1 may summon, with a dialog only for
        /// 11206.
        /// </summary>
        public bool Event_2()
        {
            if (UnitDestory(11206))
            {
                ShowDialog(112602);
                AddFlag(11206);
                return true;
            }

            return false;
        }

        public bool Event_3()
        {
            if (UnitDestory(11104))
            {
                AddFlag(11104);
                return true;
            }

            return false;
        }

        public bool Event_4()
        {
            if (UnitDestory(11105))
            {
                AddFlag(11105);
                return true;
            }

            return false;
        }

        /// <summary>
        /// On round two the outer test passes if at least one of 4301, 4302 and 4303 is unflagged,
        /// and only those unflagged are summoned. If all three are flagged, no story is shown and
        /// false is returned.
        /// </summary>
        public bool Event_6()
        {
            if (MyRoundNum == 2)
            {
                if (!ExitFlag(4301) || !ExitFlag(4302) || !ExitFlag(4303))
                {
                    ShowStory(114102);
                    if (!ExitFlag(4301))
                        Summon(0, 4, 12, 4301, 330);
                    if (!ExitFlag(4302))
                        Summon(0, 3, 12, 4302, 330);
                    if (!ExitFlag(4303))
                        Summon(0, 2, 13, 4303, 330);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same dialogs and flags as the destruction events of ScriptCombat_1125, so these units
        /// are flagged here too.
        /// </summary>
        public bool Event_7()
        {
            if (UnitDestory(4301))
            {
                ShowDialog(112502);
                AddFlag(4301);
                return true;
            }

            return false;
        }

        public bool Event_8()
        {
            if (UnitDestory(4302))
            {
                ShowDialog(112503);
                AddFlag(4302);
                return true;
            }

            return false;
        }

        public bool Event_9()
        {
            if (UnitDestory(4303))
            {
                ShowDialog(112504);
                AddFlag(4303);
                return true;
            }

            return false;
        }
    }
    
    //第二章3度失败事件
    public class ScriptCombat_1127 : CombatEventListener
    {
        /// <summary>
        /// Tests only the player's round number and shows one dialog on round one.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(112710);
                
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same guard as ScriptCombat_1126 Event_6: summons only the unflagged ones among 4301,
        /// 4302 and 4303 on round two, with different Summon arguments.
        /// </summary>
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                if (!ExitFlag(4301) || !ExitFlag(4302) || !ExitFlag(4303))
                {
                    ShowStory(114102);
                    if (!ExitFlag(4301))
                        Summon(0, 1, 11, 4301, 300);
                    if (!ExitFlag(4302))
                        Summon(0, 2, 12, 4302, 300);
                    if (!ExitFlag(4303))
                        Summon(0, 3, 12, 4303, 300);
                    
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Event_3 to Event_5 flag 4301, 4302 and 4303 on destruction, with one dialog each.
        /// </summary>
        public bool Event_3()
        {
            if (UnitDestory(4301))
            {
                ShowDialog(112502);
                AddFlag(4301);
                return true;
            }

            return false;
        }

        public bool Event_4()
        {
            if (UnitDestory(4302))
            {
                ShowDialog(112503);
                AddFlag(4302);
                return true;
            }

            return false;
        }

        public bool Event_5()
        {
            if (UnitDestory(4303))
            {
                ShowDialog(112504);
                AddFlag(4303);
                return true;
            }

            return false;
        }
    }
    
    //第二章4度失败事件
    public class ScriptCombat_1141 : CombatEventListener
    {
        /// <summary>
        /// On round one, each of the five summons is skipped if its id is flagged. The dialog is
        /// shown and true is returned even when all five are skipped.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(114110);
                if (!ExitFlag(11206))
                    Summon(1, 5, 5, 11206, 240);
                if (!ExitFlag(11103))
                    Summon(1, 4, 5, 11103, 240);
                if (!ExitFlag(11104))
                    Summon(1, 3, 4, 11104, 240);
                if (!ExitFlag(11107))
                    Summon(1, 2, 4, 11107, 240);
                if (!ExitFlag(11108))
                    Summon(1, 1, 3, 11108, 240);
                
                return true;
            }

            return false;
        }

        /// <summary>
        /// Round-two summons follow the same guard; if all three ids are flagged, nothing happens
        /// and false is returned.
        /// </summary>
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                if (!ExitFlag(4301) || !ExitFlag(4302) || !ExitFlag(4303))
                {
                    ShowStory(114102);
                    if (!ExitFlag(4301))
                        Summon(0, 6, 11, 4301, 300);
                    if (!ExitFlag(4302))
                        Summon(0, 5, 11, 4302, 300);
                    if (!ExitFlag(4303))
                        Summon(0, 4, 12, 4303, 300);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Event_4 to Event_6 flag 11206, 11104 and 11107 on destruction, without dialog.
        /// </summary>
        public bool Event_4()
        {
            if (UnitDestory(11206))
            {
                AddFlag(11206);
                return true;
            }
            return false;
        }

        public bool Event_5()
        {
            if (UnitDestory(11104))
            {
                AddFlag(11104);
                return true;
            }
            return false;
        }

        public bool Event_6()
        {
            if (UnitDestory(11107))
            {
                AddFlag(11107);
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Same dialogs and flags as in the earlier failure battles for 4301, 4302 and 4303.
        /// </summary>
        public bool Event_7()
        {
            if (UnitDestory(4301))
            {
                ShowDialog(112502);
                AddFlag(4301);
                return true;
            }

            return false;
        }

        public bool Event_8()
        {
            if (UnitDestory(4302))
            {
                ShowDialog(112503);
                AddFlag(4302);
                return true;
            }

            return false;
        }

        public bool Event_9()
        {
            if (UnitDestory(4303))
            {
                ShowDialog(112504);
                AddFlag(4303);
                return true;
            }

            return false;
        }
    }
    
    //第二章5度失败事件
    public class ScriptCombat_1128 : CombatEventListener
    {
        /// <summary>
        /// Runs on the player's first round.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(112801);
                
                return true;
            }

            return false;
        }

        /// <summary>
        /// Keys on EnemyRoundNum rather than MyRoundNum, so it reacts to the enemy's second round.
        /// Each summon is skipped if its id is flagged.
        /// </summary>
        public bool Event_2()
        {
            if (EnemyRoundNum == 2)
            {
                ShowDialog(112810);
                if(!ExitFlag(10106))
                    Summon(1, 5, 1, 10106, 180);
                if(!ExitFlag(10107))
                    Summon(1, 6, 2, 10107, 180);
                
                return true;
            }

            return false;
        }

        /// <summary>
        /// On the player's third round, summons three units and passes each id to AdjustHitRate
        /// with the same arguments 0 and 100.
        /// </summary>
        public bool Event_3()
        {
            if (MyRoundNum == 3)
            {
                ShowDialog(112820);
                Summon(0, 6, 9, 11102, 60);
                Summon(0, 7, 9, 12601, 60);
                Summon(0, 6, 10, 12602, 60);
                AdjustHitRate(0, 100, 11102);
                AdjustHitRate(0, 100, 12601);
                AdjustHitRate(0, 100, 12602);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Event_4 and Event_5 flag 10106 and 10107 separately as each is destroyed.
        /// </summary>
        public bool Event_4()
        {
            if (UnitDestory(10106))
            {
                AddFlag(10106);
                return true;
            }

            return false;
        }

        public bool Event_5()
        {
            if (UnitDestory(10107))
            {
                AddFlag(10107);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Needs both 10106 and 10107 destroyed at the time of the check before its dialog is
        /// shown.
        /// </summary>
        public bool Event_10()
        {
            if (UnitDestory(10106) && UnitDestory(10107))
            {
                ShowDialog(112830);
                return true;
            }

            return false;
        }
    }
    
    //第二章6度失败事件
    public class ScriptCombat_1129 : CombatEventListener
    {
        /// <summary>
        /// Round-two guard as in the earlier failure battles, here passing 0 as the last Summon
        /// argument.
        /// </summary>
        public bool Event_6()
        {
            if (MyRoundNum == 2)
            {
                if (!ExitFlag(4301) || !ExitFlag(4302) || !ExitFlag(4303))
                {
                    ShowStory(114102);
                    if (!ExitFlag(4301))
                        Summon(0, 2, 11, 4301, 0);
                    if (!ExitFlag(4302))
                        Summon(0, 3, 11, 4302, 0);
                    if (!ExitFlag(4303))
                        Summon(0, 4, 12, 4303, 0);

                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Event_7 to Event_9 flag 4301, 4302 and 4303 on destruction, with the same dialogs as
        /// before.
        /// </summary>
        public bool Event_7()
        {
            if (UnitDestory(4301))
            {
                ShowDialog(112502);
                AddFlag(4301);
                return true;
            }

            return false;
        }

        public bool Event_8()
        {
            if (UnitDestory(4302))
            {
                ShowDialog(112503);
                AddFlag(4302);
                return true;
            }

            return false;
        }

        public bool Event_9()
        {
            if (UnitDestory(4303))
            {
                ShowDialog(112504);
                AddFlag(4303);
                return true;
            }

            return false;
        }
    }
    
    //第二章7度失败事件
    public class ScriptCombat_1142 : CombatEventListener
    {
        /// <summary>
        /// Has no round condition. It acts whenever any of 10105 to 10108 is unflagged, and summons
        /// only the unflagged ones.
        /// </summary>
        public bool Event_1()
        {
            if (!ExitFlag(10105) || !ExitFlag(10106) || !ExitFlag(10107) || !ExitFlag(10108))
            {
                ShowDialog(114201);
                if (!ExitFlag(10105))
                    Summon(1, 8, 5, 10105, 120);
                if (!ExitFlag(10106))
                    Summon(1, 8, 6, 10106, 120);
                if (!ExitFlag(10107))
                    Summon(1, 9, 4, 10107, 120);
                if (!ExitFlag(10108))
                    Summon(1, 9, 5, 10108, 120);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Event_2 to Event_4 flag 10105, 10106 and 10107 on destruction.
        /// </summary>
        public bool Event_2()
        {
            if (UnitDestory(10105))
            {
                AddFlag(10105);
                return true;
            }

            return false;
        }

        public bool Event_3()
        {
            if (UnitDestory(10106))
            {
                AddFlag(10106);
                return true;
            }

            return false;
        }
        
        public bool Event_4()
        {
            if (UnitDestory(10107))
            {
                AddFlag(10107);
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Shows a dialog when 10108 is destroyed. Unlike Event_2 to Event_4, it adds no flag.
        /// </summary>
        public bool Event_5()
        {
            if (UnitDestory(10108))
            {
                ShowDialog(114221);
                return true;
            }

            return false;
        }
        /// <summary>
        /// On round two, summons 10101 and 10102 and passes each to AdjustHitRate(0, 100, id).
        /// </summary>
        public bool Event_6()
        {
            if (MyRoundNum == 2)
            {
                ShowDialog(114210);
                Summon(0, 8, 10, 10101, 60);
                Summon(0, 9, 9, 10102, 60);
                AdjustHitRate(0, 100, 10101);
                AdjustHitRate(0, 100, 10102);
                return true;
            }

            return false;
        }

        /// <summary>
        /// On round four, does the same for 11201 and 11202, passing 0 as the last Summon argument.
        /// </summary>
        public bool Event_7()
        {
            if (MyRoundNum == 4)
            {
                ShowDialog(114224);
                Summon(0, 1, 2, 11201, 0);
                Summon(0, 2, 2, 11202, 0);
                AdjustHitRate(0, 100, 11201);
                AdjustHitRate(0, 100, 11202);
                return true;
            }

            return false;
        }

    }
    
    
    //第二章   ----  以上是第二章特殊情况  ----  End
    
    //第三章   ----  以下是第三章特殊情况  ----  Start
    //第三章1胜利
    public class ScriptCombat_1225 : CombatEventListener
    {
        /// <summary>
        /// Shows a story on the player's first round.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(122501);
                return true;
            }
            
            return false;
        }
        /// <summary>
        /// Requires 15302 destroyed and not yet flagged, then flags 15302, so the ExitFlag half of
        /// the test uses the id this event sets.
        /// </summary>
        public bool Event_2()
        {
            if (UnitDestory(15302) && !ExitFlag(15302))
            {
                ShowDialog(122511);
                AddFlag(15302);
                return true;
            }
            
            return false;
        }
    }
    
    //第三章2胜利
    public class ScriptCombat_1226 : CombatEventListener
    {
        /// <summary>
        /// Shows a story on the player's first round.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(122601);
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// The destruction test uses 15301, while the ExitFlag guard and AddFlag use 15302, with
        /// the same dialog as ScriptCombat_1225 Event_2.
        /// </summary>
        public bool Event_2()
        {
            if (UnitDestory(15301) && !ExitFlag(15302))
            {
                ShowDialog(122511);
                AddFlag(15302);
                return true;
            }
                
            return false;
        }

        /// <summary>
        /// On round three, summons eight units; 14305 is passed six times with different
        /// second-to-third Summon arguments.
        /// </summary>
        public bool Event_3()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(122602);
                Summon(1, 1, 4, 11614, 0);
                Summon(1, 1, 5, 11615, 0);
                Summon(1, 1, 6, 14305, 0);
                Summon(1, 1, 7, 14305, 0);
                Summon(1, 1, 8, 14305, 0);
                Summon(1, 1, 9, 14305, 0);
                Summon(1, 1, 10, 14305, 0);
                Summon(1, 1, 11, 14305, 0);
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Uses &gt;= 6, so the condition holds on the sixth enemy round and every later one, not
        /// only on the sixth.
        /// </summary>
        public bool Event_4()
        {
            if (EnemyRoundNum >= 6)
            {
                Retreat(1, -1);
                ShowStory(122603);
                return true;
            }
            
            return false;
        }
    }
    
    //第三章3度失败
    public class ScriptCombat_1227 : CombatEventListener
    {
        /// <summary>
        /// On round one, sets flag 15410 unconditionally; ScriptCombat_1241 Event_1 checks this
        /// flag. It then summons whichever of 15411 to 15413 are unflagged.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(122701);
                AddFlag(15410);
                if(!ExitFlag(15411))
                    Summon(0, 3, 1, 15411, 180);
                if(!ExitFlag(15412))
                    Summon(0, 5, 1, 15412, 180);
                if(!ExitFlag(15413))
                    Summon(0, 7, 2, 15413, 180);
                return true;
            }
            
            return false;
        }
        
        /// <summary>
        /// Event_2 to Event_4 each show their own story and flag one of 15411, 15412 and 15413 on
        /// destruction.
        /// </summary>
        public bool Event_2()
        {
            if (UnitDestory(15411))
            {
                ShowStory(122711);
                AddFlag(15411);
                return true;
            }
            
            return false;
        }

        public bool Event_3()
        {
            if (UnitDestory(15412))
            {
                ShowStory(122712);
                AddFlag(15412);
                return true;
            }
            
            return false;
        }

        public bool Event_4()
        {
            if (UnitDestory(15413))
            {
                ShowStory(122713);
                AddFlag(15413);
                return true;
            }
            
            return false;
        }
    }
    //第三章4度失败
    public class ScriptCombat_1241 : CombatEventListener
    {
        /// <summary>
        /// The dialog is always shown on round one. The summons, and the AdjusteDefend and
        /// AdjustDodge calls on 10240, happen only when 15410 is flagged. Both branches return
        /// true.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(124101);
                if (ExitFlag(15410))
                {
                    if(!ExitFlag(15411))
                        Summon(0, 3, 10, 15411, 0);
                    if(!ExitFlag(15412))
                        Summon(0, 5, 10, 15412, 0);
                    if(!ExitFlag(15413))
                        Summon(0, 7, 11, 15413, 0);
                    AdjusteDefend(1, -100, 10240);
                    AdjustDodge(1, -100, 10240);

                    return true;
                }

                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Destroying 10240 summons 11720 four times. No flag is set here.
        /// </summary>
        public bool Event_3()
        {
            if (UnitDestory(10240))
            {
                ShowDialog(124111);
                Summon(1, 8, 8, 11720, 0);
                Summon(1, 8, 9, 11720, 0);
                Summon(1, 9, 7, 11720, 0);
                Summon(1, 9, 8, 11720, 0);
                return true;
            }

            return false;
        }
    }
    
    //第三章5胜利
    public class ScriptCombat_1325 : CombatEventListener
    {
        /// <summary>
        /// Shows a dialog on the player's first round.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(132501);
                return true;
            }

            return false;
        }
        /// <summary>
        /// On round two, summons 12603 with first argument 0 and four copies of 12698 with first
        /// argument 1.
        /// </summary>
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                ShowDialog(132511);
                Summon(0, 4, 11, 12603, 240);
                Summon(1, 7, 10, 12698, 240);
                Summon(1, 7, 11, 12698, 240);
                Summon(1, 8, 10, 12698, 240);
                Summon(1, 8, 11, 12698, 240);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Has no round condition and also holds when EnemyUnitNum is 0. It retreats 12603, the
        /// unit Event_2 summons.
        /// </summary>
        public bool Event_3()
        {
            if (EnemyUnitNum <= 1)
            {
                ShowDialog(132514);
                Retreat(0, 12603);
                return true;
            }

            return false;
        }
    }
    
    //第三章6胜利
    public class ScriptCombat_1326 : CombatEventListener
    {
        /// <summary>
        /// On round one, summons 15411 and 15413 twice each, without the flag guards used in the
        /// failure battles.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(132601);
                Summon(0, 3, 5, 15411, 240);
                Summon(0, 6, 6, 15411, 240);
                Summon(0, 1, 3, 15413, 240);
                Summon(0, 5, 3, 15413, 240);
                
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// On round two, summons four copies of 11105 with first argument 1.
        /// </summary>
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                ShowDialog(132611);
                Summon(1, 7, 10, 11105, 60);
                Summon(1, 7, 11, 11105, 60);
                Summon(1, 8, 10, 11105, 60);
                Summon(1, 8, 11, 11105, 60);
                return true;
            }

            return false;
        }
    }
    
    //第三章7胜利
    public class ScriptCombat_1327 : CombatEventListener
    {
        /// <summary>
        /// Shows a story on the player's first round only.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(132701);
                return true;
            }

            return false;
        }
    }
    
    //第三章8胜利
    public class ScriptCombat_1328 : CombatEventListener
    {
        /// <summary>
        /// On round one, shows a dialog and summons four copies of 12604.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(132801);
                Summon(0, 8, 11, 12604, 60);
                Summon(0, 8, 12, 12604, 60);
                Summon(0, 9, 11, 12604, 60);
                Summon(0, 9, 12, 12604, 60);
                return true;
            }
            
            return false;
        }
    }
    
    
    //第三章   ----  以上是第三章特殊情况  ----  End
    
    //第四章   ----  以下是第四章特殊情况  ----  Start
    //第四章1胜利
    public class ScriptCombat_1341 : CombatEventListener
    {
        /// <summary>
        /// On round one, shows a dialog and calls AdjustDodge(1, 1000, 11190) on the unit that
        /// Event_3 watches.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(134101);
                AdjustDodge(1, 1000, 11190);
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// On round four, summons 11999 with 0 as the last argument.
        /// </summary>
        public bool Event_2()
        {
            if (MyRoundNum == 4)
            {
                ShowDialog(134111);
                Summon(0, 6, 3, 11999, 0);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Destruction of 11190 counts only from the player's fourth round on; before that, this
        /// returns false even if the unit is destroyed.
        /// </summary>
        public bool Event_3()
        {
            if (MyRoundNum >= 4 && UnitDestory(11190))
            {
                ShowDialog(134131);
                return true;
            }

            return false;
        }
    }
    
    //第四章   ----  以上是第四章特殊情况  ----  End
}
