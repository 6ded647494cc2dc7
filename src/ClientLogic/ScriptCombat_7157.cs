/*
 * Scripts a battle in waves keyed to MyRoundNum. Round one summons up to twelve units behind flag
 * checks. Rounds two, four and six each show a story and summon two units unconditionally, plus up
 * to six, four or six more whose flags are absent. The flags tested here are the ones the
 * destruction handlers of ScriptCombat_7126, 7127 and 7128 record, so a recorded flag leaves that
 * unit out of its wave. No handler here tests UnitDestory.
 */
namespace ClientLogic
{
    /// <summary>
    /// 副本7:
    /// </summary>
    public class ScriptCombat_7157 : CombatEventListener
    {
        /// <summary>
        /// 左下：战斗回合等于1，会弹剧情对话，并且按Flag召唤多个单位进入战斗
        /// </summary>
        /// <returns></returns>
        public bool Event_1()
        {
            // Equality on MyRoundNum. Event_2, Event_3 and Event_4 test 2, 4 and 6, so at most one
            // of the four branches matches a given round, and rounds 3 and 5 match none.
            if (MyRoundNum == 1)
            {
                ShowStory(715701);//出场
                if (!ExitFlag(13511))//不存在战斗Flag13511，召唤单位接入战场。可以根据需要选择是否添加第二个Flag来权衡战斗中的机械吵个不停
                {
                    Summon(0,15,9,13511, 60);//召唤渲裂.大阵
                }
                if (!ExitFlag(10530))
                {
                    Summon(0,16,10,10530, 60);//召唤阿尔法.水晶兵
                }
                if (!ExitFlag(10421))//不存在战斗Flag10421
                {
                    Summon(0,17,10,10421, 60);//召唤尤里.火神兵
                }
                if (!ExitFlag(13715))
                {
                    Summon(0,18,11,13715, 60);//召唤渲裂.水晶兵
                }
                if (!ExitFlag(13717))
                {
                    Summon(0,19,11,13717, 60);//召唤渲裂.水晶兵
                }
                // Opposite sense to its neighbours: 15230 joins only when flag 15525 exists, the
                // flag ScriptCombat_7126 Event_5 records.
                if (ExitFlag(15525))//存在Flag,已战斗过，这里会召唤单位形成二阶段波次的战斗
                {
                    Summon(0,13,10,15230, 60);//召唤i7.天雷兵
                }
                // 11533 to 11538 are guarded by the flags ScriptCombat_7127 Event_3 to Event_8
                // record. If, for example, 11534 and 11537 are flagged, the other four are still
                // summoned.
                if (!ExitFlag(11533))//不存在战斗Flag11533
                {
                    Summon(0,15,7,11533, 60);//召唤渲裂.大阵
                }
                if (!ExitFlag(11534))
                {
                    Summon(0,16,8,11534, 60);//召唤崔斯坦.战王
                }
                if (!ExitFlag(11535))
                {
                    Summon(0,17,8,11535, 60);//召唤零号兵.中兵
                }
                if (!ExitFlag(11536))
                {
                    Summon(0,18,9,11536, 60);//召唤零号兵.大阵
                }
                if (!ExitFlag(11537))
                {
                    Summon(0,19,9,11537, 60);//召唤
                }
                if (!ExitFlag(11538))
                {
                    Summon(0,20,10,11538, 60);//召唤
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// 挨打的1：第二回合所有机械兽人出场
        /// </summary>
        /// <returns></returns>
        public bool Event_2()
        {
            // Round-two wave. Its summons pass 1 as the first argument, where round one passes 0.
            if (MyRoundNum == 2)
            {
                ShowStory(715702);//出场1
                // 23481 and 23482 have no flag check and come whenever this branch runs. The six
                // guarded units 12750 to 12755 match the flags of ScriptCombat_7127 Event_15 to
                // Event_20.
                Summon(1,18,2,23481, 120);//召唤狗头人
                Summon(1,18,3,23482, 120);//召唤狗头人
                if (!ExitFlag(12750))
                {
                    Summon(1, 19, 1, 12750, 120);//兵1 遂灵使者.水魔王
                }
                if (!ExitFlag(12751))
                {
                    Summon(1, 19, 2, 12751, 120);//兵2 鸾儿.沉睡女王
                }
                if (!ExitFlag(12752))
                {
                    Summon(1, 20, 1, 12752, 120);//兵3 亚斯塔特男奴隶
                }
                if (!ExitFlag(12753))
                {
                    Summon(1, 20, 2, 12753, 120);//兵4 雷格诺斯.上古惧雷男
                }
                if (!ExitFlag(12754))
                {
                    Summon(1, 21, 0, 12754, 120);//兵5 艾希尔亚.寒蜂祭司
                }
                if (!ExitFlag(12755))
                {
                    Summon(1, 21, 1, 12755, 120);//兵6 斯卡芬.尸族巨人
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// 挨打的1：第四回合机械兽人出场
        /// </summary>
        /// <returns></returns>
        public bool Event_3()
        {
            if (MyRoundNum == 4)
            {
                ShowStory(715703);//出场1
                // 23483 and 23484 are unconditional. 13760, 13761, 13342 and 13343 are skipped
                // once ScriptCombat_7128 Event_17 to Event_20 have recorded their flags.
                Summon(1,16,1,23483, 120);//召唤独眼巨人
                Summon(1,16,2,23484, 120);//召唤独眼巨人
                if (!ExitFlag(13760))
                {
                    Summon(1, 17, 0, 13760, 120);//兵1
                }
                if (!ExitFlag(13761))
                {
                    Summon(1, 17, 1, 13761, 120);//兵2
                }
                if (!ExitFlag(13342))
                {
                    Summon(1, 18, 0, 13342, 120);//兵3
                }
                if (!ExitFlag(13343))
                {
                    Summon(1, 18, 1, 13343, 120);//兵4
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// 挨打的1：第六回合机械兽人出场
        /// </summary>
        /// <returns></returns>
        public bool Event_4()
        {
            if (MyRoundNum == 6)
            {
                ShowStory(715704);//出场1
                // Story 715704 and two unconditional summons come first. 10817, 10818, 10823 and
                // 10824 match the flags of Event_11 to Event_14 in ScriptCombat_7127 and 7128.
                // 10821 and 10822 match ScriptCombat_7126 Event_3 and Event_4.
                Summon(1,18,2,23485, 120);//召唤狗头人
                Summon(1,18,3,23486, 120);//召唤狗头人
                if (!ExitFlag(10817))
                {
                    Summon(1, 19, 1, 10817, 120);//兵1
                }
                if (!ExitFlag(10818))
                {
                    Summon(1, 19, 2, 10818, 120);//兵2
                }
                if (!ExitFlag(10821))
                {
                    Summon(1, 20, 1, 10821, 120);//兵3
                }
                if (!ExitFlag(10822))
                {
                    Summon(1, 20, 2, 10822, 120);//兵4
                }
                if (!ExitFlag(10823))
                {
                    Summon(1, 21, 0, 10823, 120);//兵5
                }
                if (!ExitFlag(10824))
                {
                    Summon(1, 21, 1, 10824, 120);//兵6
                }
                return true;
            }
            return false;
        }
    }
}
