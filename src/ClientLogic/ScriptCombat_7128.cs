/*
 * Scripts a battle with three phases. Round one shows a story and summons three units, and enemy
 * round six shows a story and calls Retreat. The remaining Event_ methods each wait for one unit's
 * destruction, show a story and record a flag under that unit's number. Several handlers reuse
 * stories from other scripts. Event_11 to Event_14 show 712711 to 712714, as ScriptCombat_7127
 * does for the same units. Event_15 and Event_16 show 712603 and 712604, as ScriptCombat_7126
 * Event_3 and Event_4 do for 10821 and 10822.
 */
namespace ClientLogic
{
    /// <summary>
    /// ological的末路
    /// </summary>
    public class ScriptCombat_7128 : CombatEventListener
    {
        /// <summary>
        /// 唯一的主角：战斗回合等于1，会弹剧情对话，并且召唤三个机械单位进入战斗
        /// </summary>
        /// <returns></returns>
        public bool Event_1()
        {
            // Equality on round 1. Only 13511 is behind a flag check; 13715 and 13717 are summoned
            // whenever the branch runs.
            if (MyRoundNum == 1)
            {
                ShowStory(712801);//出场
                if (!ExitFlag(13511))//不存在战斗Flag13511，召唤单位接入战场。可以根据需要选择是否添加第二个Flag来权衡战斗中的机械吵个不停
                {
                    Summon(0,20,11,13511, 0);//召唤机械兄弟机械4
                }
                // 13715 and 13717 are the units Event_8 and Event_9 wait on. ScriptCombat_7144 and
                // 7157 read their flags before summoning them.
                Summon(0,20,12,13715, 0);//召唤机械兄弟机械6
                Summon(0,20,13,13717, 0);//召唤机械兄弟机械8
                return true;
            }
            return false;
        }

        /// <summary>
        /// 回归人偶：敌方回合等于6时触发跑路
        /// </summary>
        /// <returns></returns>
        public bool Event_2()
        {
            // Same story-then-Retreat pattern as ScriptCombat_7127 Event_2, keyed to enemy round 6
            // instead of 4. For enemy rounds 1 to 5 it returns false.
            if (EnemyRoundNum == 6)
            {
                ShowStory(712802);//跑路
                Retreat(1, -1);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 全军貔貅6死亡：13715单位挂了，会弹剧情对话
        /// </summary>
        /// <returns></returns>
        public bool Event_8()
        {
            // Flag 13715 recorded here is tested by ExitFlag(13715) in ScriptCombat_7144 Event_1
            // and ScriptCombat_7157 Event_1. ScriptCombat_7144 Event_5 repeats this handler with
            // the same story 712808.
            if (UnitDestory(13715))
            {
                ShowStory(712808);//貔貅6死亡
                AddFlag(13715);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 全军貔貅8死亡：13717单位挂了，会弹剧情对话
        /// </summary>
        /// <returns></returns>
        public bool Event_9()
        {
            // Counterpart of Event_8 for 13717, matching ScriptCombat_7144 Event_6 in both story
            // and flag.
            if (UnitDestory(13717))
            {
                ShowStory(712809);//貔貅8死亡
                AddFlag(13717);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 啊啊啊啊机械出来啦：13511的机器人死亡（现在已经有2个位置的机器人一个死亡一个逃跑也会触发）
        /// 会显示不屑的文本
        /// </summary>
        /// <returns></returns>
        public bool Event_10()
        {
            // Same story and flag as the other Event_10 handlers for 13511. The flag is what the
            // Event_1 guard reads.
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
            // Identical to ScriptCombat_7127 Event_11: story 712711 and flag 10823.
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
            if (UnitDestory(10818))
            {
                ShowStory(712714);//零号兵出现3
                AddFlag(10818);
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// 6出现1
        /// </summary>
        /// <returns></returns>
        public bool Event_15()
        {
            // Flags 10821 and 10822 recorded here and in ScriptCombat_7126 share numbers.
            // ScriptCombat_7157 Event_4 skips summoning either unit once its flag exists.
            if (UnitDestory(10821))
            {
                ShowStory(712603);
                AddFlag(10821);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 6出现2
        /// </summary>
        /// <returns></returns>
        public bool Event_16()
        {
            if (UnitDestory(10822))
            {
                ShowStory(712604);
                AddFlag(10822);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 兵1逃跑
        /// </summary>
        /// <returns></returns>
        public bool Event_17()
        {
            // Event_17 to Event_20 cover 13760, 13761, 13342 and 13343 with stories 712817 to
            // 712820. These are the four units ScriptCombat_7157 Event_3 summons on round 4 while
            // their flags are absent.
            if (UnitDestory(13760))
            {
                ShowStory(712817);
                AddFlag(13760);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 兵2逃跑
        /// </summary>
        /// <returns></returns>
        public bool Event_18()
        {
            if (UnitDestory(13761))
            {
                ShowStory(712818);
                AddFlag(13761);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 兵3逃跑
        /// </summary>
        /// <returns></returns>
        public bool Event_19()
        {
            // The unit number breaks from 1376x to 13342 while the story number keeps stepping to
            // 712819.
            if (UnitDestory(13342))
            {
                ShowStory(712819);
                AddFlag(13342);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 兵4逃跑
        /// </summary>
        /// <returns></returns>
        public bool Event_20()
        {
            if (UnitDestory(13343))
            {
                ShowStory(712820);
                AddFlag(13343);
                return true;
            }
            return false;
        }
        
    }
}
