/*
 * Scripts a battle that opens with seven summons on round one and has a story plus Retreat on
 * enemy round four. Every other Event_ method waits for one unit's destruction, shows a story and
 * records a flag under that unit's number. Only the 13511 summon is behind a flag check. The flags
 * recorded here for 11533–11538, 10817, 10818, 10823, 10824 and 12750–12755 are the numbers
 * ScriptCombat_7157 tests before summoning those units.
 */
namespace ClientLogic
{
    /// <summary>
    /// 副本7:【废铁联盟】机械的威胁
    /// </summary>
    public class ScriptCombat_7127 : CombatEventListener
    {
        /// <summary>
        /// 士兵本能：战斗回合等于1，会弹剧情对话，并且召唤一个大阵（已有Flag13511则不召唤）和六个单位
        /// </summary>
        /// <returns></returns>
        public bool Event_1()
        {
            // Equality on round 1. For any other value of MyRoundNum nothing is shown or summoned
            // and false is returned.
            if (MyRoundNum == 1)
            {
                ShowStory(712701);//你们这群垃圾！
                // Only the 13511 summon is skipped when its flag exists. The six calls after it do
                // not depend on any flag.
                if (!ExitFlag(13511))//不存在战斗Flag13511，召唤单位接入战场。可以根据需要选择是否添加第二个Flag来权衡战斗中的单位拦截
                {
                    Summon(0, 18, 12, 13511, 60);//召唤大阵
                }
                // The six calls use numbers 11533 to 11538 in order. Event_3 to Event_8 each
                // handle the destruction of one of them, in the same order.
                Summon(0,6,6,11533, 150);//召唤前冲大阵
                Summon(0,6,8,11534, 210);//召唤
                Summon(0,8,9,11535, 270);//召唤
                Summon(0,10,8,11536, 330);//召唤
                Summon(0,10,6,11537, 30);//召唤
                Summon(0,8,5,11538, 90);//召唤
                return true;
            }
            return false;
        }

        /// <summary>
        /// 敌方回合等于4：会显示不屑的文本，并且敌方撤退
        /// </summary>
        /// <returns></returns>
        public bool Event_2()
        {
            // Tests EnemyRoundNum rather than MyRoundNum, and only the value 4. The Retreat(1, -1)
            // call after the story is the same call ScriptCombat_7128 makes on enemy round 6.
            if (EnemyRoundNum == 4)
            {
                ShowStory(712702);//不屑
                Retreat(1,-1);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 零6出现1：11533单位挂了，会弹剧情对话，并添加Flag11533
        /// </summary>
        /// <returns></returns>
        public bool Event_3()
        {
            // Event_3 to Event_8 share one pattern for 11533 to 11538: stories 712703 to 712708 in
            // the same order, then AddFlag with the unit's own number. ScriptCombat_7157 Event_1
            // tests those flags before summoning each unit.
            if (UnitDestory(11533))
            {
                ShowStory(712703);//6出现
                AddFlag(11533);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 零6出现2：11534单位挂了，会弹剧情对话，并添加Flag11534
        /// </summary>
        /// <returns></returns>
        public bool Event_4()
        {
            // Story and flag numbers step together: 712704 goes with 11534, as 712703 went with
            // 11533 above.
            if (UnitDestory(11534))
            {
                ShowStory(712704);//6出现2
                AddFlag(11534);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 零6出现3：11535单位挂了，会弹剧情对话，并添加Flag11535
        /// </summary>
        /// <returns></returns>
        public bool Event_5()
        {
            if (UnitDestory(11535))
            {
                ShowStory(712705);//6出现3
                AddFlag(11535);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 零6出现4：11536单位挂了，会弹剧情对话，并添加Flag11536
        /// </summary>
        /// <returns></returns>
        public bool Event_6()
        {
            if (UnitDestory(11536))
            {
                ShowStory(712706);//6出现4
                AddFlag(11536);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 零6出现5：11537单位挂了，会弹剧情对话，并添加Flag11537
        /// </summary>
        /// <returns></returns>
        public bool Event_7()
        {
            if (UnitDestory(11537))
            {
                ShowStory(712707);//6出现5
                AddFlag(11537);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 零6出现6：11538单位挂了，会弹剧情对话，并添加Flag11538
        /// </summary>
        /// <returns></returns>
        public bool Event_8()
        {
            if (UnitDestory(11538))
            {
                ShowStory(712708);//6出现6
                AddFlag(11538);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 吵宝在场：13511的机器人死亡（现在已经有2个位置的机器人一个死亡一个逃跑也会触发）
        /// 会显示不屑的文本
        /// </summary>
        /// <returns></returns>
        public bool Event_10()
        {
            // Same story and flag as Event_10 in ScriptCombat_7126. Event_1 reads this flag before
            // its 13511 summon.
            if (UnitDestory(13511))
            {
                ShowStory(712502);//吵到不行
                AddFlag(13511);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 崔斯坦出现：10823单位挂了，会弹剧情对话
        /// </summary>
        /// <returns></returns>
        public bool Event_11()
        {
            // Event_11 to Event_14 handle 10823, 10824, 10817 and 10818 with stories 712711 to
            // 712714. ScriptCombat_7128 repeats these four handlers with identical numbers.
            // ScriptCombat_7157 Event_4 tests the same four flags.
            if (UnitDestory(10823))
            {
                ShowStory(712711);//崔斯坦.战王出现
                AddFlag(10823);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 零号兵出现1：10824单位挂了，会弹剧情对话
        /// </summary>
        /// <returns></returns>
        public bool Event_12()
        {
            if (UnitDestory(10824))
            {
                ShowStory(712712);//零号兵出现
                AddFlag(10824);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 零号兵出现2
        /// </summary>
        /// <returns></returns>
        public bool Event_13()
        {
            // Event_12 and this handler both show a story labelled as a zero-unit appearance, with
            // different story numbers: 712712 for 10824, 712713 for 10817.
            if (UnitDestory(10817))
            {
                ShowStory(712713);//零号兵出现
                AddFlag(10817);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 零号兵出现3
        /// </summary>
        /// <returns></returns>
        public bool Event_14()
        {
            // Records flag 10818, which ScriptCombat_7157 Event_4 checks before its 10818 summon.
            if (UnitDestory(10818))
            {
                ShowStory(712714);//零号兵出现3
                AddFlag(10818);
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// 兵1逃跑
        /// </summary>
        /// <returns></returns>
        public bool Event_15()
        {
            // Event_15 to Event_20 cover 12750 to 12755 with stories 712715 to 712720 in step.
            // ScriptCombat_7157 Event_2 summons each of those units only while its flag is absent.
            if (UnitDestory(12750))
            {
                ShowStory(712715);
                AddFlag(12750);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 兵2逃跑
        /// </summary>
        /// <returns></returns>
        public bool Event_16()
        {
            // Same pattern as Event_15, one number higher for both the unit and the story.
            if (UnitDestory(12751))
            {
                ShowStory(712716);
                AddFlag(12751);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 兵3逃跑
        /// </summary>
        /// <returns></returns>
        public bool Event_17()
        {
            if (UnitDestory(12752))
            {
                ShowStory(712717);
                AddFlag(12752);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 兵4逃跑
        /// </summary>
        /// <returns></returns>
        public bool Event_18()
        {
            if (UnitDestory(12753))
            {
                // Records flag 12753, matching the fourth guarded summon in ScriptCombat_7157
                // Event_2.
                ShowStory(712718);
                AddFlag(12753);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 兵5逃跑
        /// </summary>
        /// <returns></returns>
        public bool Event_19()
        {
            if (UnitDestory(12754))
            {
                ShowStory(712719);
                AddFlag(12754);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 兵6逃跑
        /// </summary>
        /// <returns></returns>
        public bool Event_20()
        {
            if (UnitDestory(12755))
            {
                // Last of the six: unit 12755 with story 712720.
                ShowStory(712720);
                AddFlag(12755);
                return true;
            }
            return false;
        }
    }
}
