/*
 * Scripts a final battle. Round one shows a story and summons thirteen units unconditionally plus
 * four guarded by flags. Round two adds sixteen more. From round five on, a MyUnitNum of 3 or
 * fewer triggers a story and Retreat. The remaining handlers show a story and record a flag when
 * one of seven specific units is destroyed.
 */
namespace ClientLogic
{
    /// <summary>
    /// 副本7:动力的轰鸣终局
    /// </summary>
    public class ScriptCombat_7228 : CombatEventListener
    {
        /// <summary>
        /// 动力的轰鸣：战斗回合等于1，会弹剧情对话，并且召唤我方单位和敌方单位进入战斗
        /// </summary>
        /// <returns></returns>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(722801);//出场 
                // Thirteen unguarded summons, all passing 0 first and 330 last. The guarded
                // summons below pass 1 first.
                Summon(0,8,8,12223, 330);//水红夫
                Summon(0,7,9,10364, 330);//达盖尔
                Summon(0,6,11,10365, 330);//艾尔弗斯
                // 11417 and 11418 summoned here are the units Event_8 and Event_9 wait on.
                Summon(0,5,12,11417, 330);//林尼
                Summon(0,4,14,11418, 330);//利约安德
                Summon(0,5,4,22791, 330);//游侠
                Summon(0,6,5,22792, 330);
                Summon(0,7,5,22793, 330);
                Summon(0,8,6,22794, 330);
                
                Summon(0,10,7,22800, 330);
                Summon(0,11,7,22801, 330);
                Summon(0,12,8,22802, 330);
                Summon(0,13,8,22803, 330);
                // The four guards read flags that ScriptCombat_7226 Event_3, Event_5, Event_7 and
                // Event_8 record for 10338, 10341, 10343 and 10344.
                if (!ExitFlag(10338))
                {
                    Summon(1,18,5,10338, 60);
                }
                if (!ExitFlag(10341))
                {
                    Summon(1,17,4,10341, 60);
                }
                if (!ExitFlag(10344))
                {
                    Summon(1,8,0,10344, 60);
                }
                if (!ExitFlag(10343))
                {
                    Summon(1,9,0,10343, 60);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// 废铁王座：战斗回合等于2，会弹剧情对话，并且召唤大量单位进入战斗
        /// </summary>
        /// <returns></returns>
        public bool Event_2()
        {
            // Equality on 2, so this wave and the round-one wave never match on the same round.
            if (MyRoundNum == 2)
            {
                ShowStory(722802);//出场 
                // Sixteen unguarded summons, numbered 22234 to 22249 in order, all passing 1 first
                // and 150 last.
                Summon(1,16,7,22234, 150);//兵威胁
                Summon(1,16,8,22235, 150);
                Summon(1,17,5,22236, 150);
                Summon(1,17,6,22237, 150);
                Summon(1,18,4,22238, 150);
                Summon(1,18,5,22239, 150);
                Summon(1,19,2,22240, 150);
                Summon(1,19,3,22241, 150);
                Summon(1,3,4,22242, 150);
                Summon(1,3,5,22243, 150);
                Summon(1,4,3,22244, 150);
                Summon(1,4,4,22245, 150);
                Summon(1,5,1,22246, 150);
                Summon(1,5,2,22247, 150);
                Summon(1,6,0,22248, 150);
                Summon(1,6,1,22249, 150);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的3：第五个（自上）机械人死亡
        /// </summary>
        /// <returns></returns>
        public bool Event_3()
        {
            // Event_3 to Event_7 handle 10567 to 10571 with stories 722803 to 722807 in step, each
            // recording the unit's own number as a flag.
            if (UnitDestory(10567))
            {
                ShowStory(722803);
                AddFlag(10567);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的4:第四个（自上）机械人死亡
        /// </summary>
        /// <returns></returns>
        public bool Event_4()
        {
            if (UnitDestory(10568))
            {
                ShowStory(722804);
                AddFlag(10568);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的5：第三个（自上）机械人死亡
        /// </summary>
        /// <returns></returns>
        public bool Event_5()
        {
            if (UnitDestory(10569))
            {
                ShowStory(722805);
                AddFlag(10569);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的6：第二个（自上）机械人死亡
        /// </summary>
        /// <returns></returns>
        public bool Event_6()
        {
            if (UnitDestory(10570))
            {
                ShowStory(722806);
                AddFlag(10570);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的7：第一个（自上）机械人死亡
        /// </summary>
        /// <returns></returns>
        public bool Event_7()
        {
            if (UnitDestory(10571))
            {
                ShowStory(722807);
                AddFlag(10571);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的8：下排左单位死亡
        /// </summary>
        /// <returns></returns>
        public bool Event_8()
        {
            // Story 722808 and flag 11417 for one of the round-one summons; Event_9 does the same
            // for 11418 with 722809.
            if (UnitDestory(11417))
            {
                ShowStory(722808);
                AddFlag(11417);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的9：下排右单位死亡
        /// </summary>
        /// <returns></returns>
        public bool Event_9()
        {
            if (UnitDestory(11418))
            {
                ShowStory(722809);
                AddFlag(11418);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 喇叭击穿
        /// </summary>
        /// <returns></returns>
        public bool Event_10()
        {
            // Same rule and Retreat call as ScriptCombat_7227 Event_3, with its own story 722810.
            // Round 6 with 2 units fires; round 6 with 5 units does not.
            if (MyRoundNum >= 5 && MyUnitNum <= 3)
            {
                ShowStory(722810);//战斗最常回合后队伍小于等于3人则暗巢会因为战斗时间过长而胜利
                Retreat(1, -1);
                return true;
            }
            return false;
        }
    }
}
