/*
 * Drives the scripted events of one battle. Each numbered Event_ method tests one condition from
 * the CombatEventListener base: the round number, the enemy count or one unit's destruction. On a
 * match it shows a story entry, may summon units, and returns true; otherwise it returns false.
 * Flag numbers tie the methods together. The guarded summons in Event_1 and Event_2 check ExitFlag
 * with a unit's number. The destruction handlers call AddFlag with that same number when
 * UnitDestory reports the unit.
 */
namespace ClientLogic
{
    /// <summary>
    /// 副本7记忆长河(1上)
    /// </summary>
    public class ScriptCombat_7126 : CombatEventListener
    {
        /// <summary>
        /// 战士来袭：战斗回合等于1，第一次遇到会弹剧情对话，并且召唤一个中兵（节奏队列）的单位进入战斗。再次进战斗就没有
        /// </summary>
        /// <returns></returns>
        public bool Event_1()
        {
            // The test is equality, so the block runs only while MyRoundNum is exactly 1. On round
            // 2 or later the method returns false without showing the story.
            if (MyRoundNum == 1)
            {
                ShowStory(712601);//战士来袭
                // 13511 is the number Event_10 passes to AddFlag once UnitDestory(13511) holds.
                // When ExitFlag reports that flag, only this summon is skipped; the story above is
                // still shown.
                if (!ExitFlag(13511))//不存在战斗Flag13511，召唤单位接入战场。可以根据需要选择是否添加第二个Flag来权衡战斗中的单位拦截
                {
                    Summon(0,1,3,13511,240);//召唤中兵进入战场
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 我奥特来啦：当敌人剩下8个单位（由于战斗编辑器配置的原因，有些敌人召唤了不会增加战场单位，这里用EnemyUnitNum去过滤）
        /// 召唤几个脆皮敌单位和几个怪物骑乘单位增加战场的压力
        /// </summary>
        /// <returns></returns>
        public bool Event_2()
        {
            // Uses <= rather than ==, so the branch still fires if the count skips past 8, for
            // example from 10 straight to 7. With 9 or more enemies it returns false.
            if (EnemyUnitNum <= 8)
            {
                ShowStory(712602);//我奥特来啦
                // Each of the three guarded summons has its own flag. If only flag 15713 (recorded
                // by Event_12) exists, 15622 and 15821 are still summoned and 15713 is skipped.
                if (!ExitFlag(15622))
                {
                    Summon(0,2,11,15622,240);//召唤7级脆皮兵种
                }
                if (!ExitFlag(15713))
                {
                    Summon(0,1,10,15713, 240);//召唤8级脆皮兵种
                }
                if (!ExitFlag(15821))
                {
                    Summon(0,1,11,15821, 240);//召唤7级脆皮兵种
                }
                // These four summons have no flag check, so they run whenever this branch runs.
                // Their first argument is 1, where the guarded calls above pass 0.
                Summon(1,14,1,23471, 120);//召唤一个怪物骑乘单位(狗头人)
                Summon(1, 14, 2, 23472, 120);//召唤一个怪物骑乘单位(狗头人)
                Summon(1, 15, 0, 23473, 120);//召唤一个怪物骑乘单位(独眼巨人)
                Summon(1, 15, 1, 23474, 120);//召唤一个怪物骑乘单位(独眼巨人)
                return true;
            }
            return false;
        }

        /// <summary>
        /// 斯卡芬出现：10821单位挂了，会弹剧情对话，并添加Flag10821
        /// </summary>
        /// <returns></returns>
        public bool Event_3()
        {
            // Fires when UnitDestory reports unit 10821, then records flag 10821.
            // ScriptCombat_7157 Event_4 tests that same number with ExitFlag before summoning
            // 10821.
            if (UnitDestory(10821))
            {
                ShowStory(712603);//斯卡芬加里:前排左
                AddFlag(10821);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 艾希尔亚出现：10822单位挂了，会弹剧情对话，并添加Flag10822
        /// </summary>
        /// <returns></returns>
        public bool Event_4()
        {
            if (UnitDestory(10822))
            {
                ShowStory(712604);//艾希尔亚:前排右
                AddFlag(10822);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 雷格诺斯出现：15525单位挂了，会弹剧情对话，并添加Flag15525
        /// </summary>
        /// <returns></returns>
        public bool Event_5()
        {
            // Flag 15525 recorded here is the one ScriptCombat_7142, 7143, 7144 and 7157 test with
            // ExitFlag(15525) to decide whether to summon unit 15230.
            if (UnitDestory(15525))
            {
                ShowStory(712605);//雷格诺斯:后排右上
                AddFlag(15525);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 被战士跳过剧情了：13511的机器人死亡（现在已经有2个位置的机器人一个死亡一个逃跑也会触发）
        /// 会显示不屑的文本
        /// </summary>
        /// <returns></returns>
        public bool Event_10()
        {
            // Story 712502 is the entry that the Event_10 handlers of ScriptCombat_7127, 7128,
            // 7141, 7142, 7143 and 7144 also show for unit 13511. The flag added here is the one
            // the round-one guard in Event_1 reads.
            if (UnitDestory(13511))
            {
                ShowStory(712502);
                AddFlag(13511);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的1
        /// </summary>
        /// <returns></returns>
        public bool Event_12()
        {
            // Flag 15713 recorded here is the one Event_2 tests before its 15713 summon. Event_13
            // plays the same role for 15821 with story 712613.
            if (UnitDestory(15713))
            {
                ShowStory(712612);//挨打的1
                AddFlag(15713);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的2
        /// </summary>
        /// <returns></returns>
        public bool Event_13()
        {
            if (UnitDestory(15821))
            {
                ShowStory(712613);//挨打的2
                AddFlag(15821);
                return true;
            }
            return false;
        }
    }
}
