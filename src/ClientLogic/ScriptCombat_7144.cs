/*
 * Scripts a larger battle. Round one summons up to six units: five only while their flags are
 * absent, and 15230 only when flag 15525 is present. When the enemy count drops to 12 or fewer, a
 * second wave adds 15622, up to two more flagged units, and four summons of 15623. The handlers
 * below record flags for 13715, 13717, 10530, 15230, 10421 and 13511 on destruction, the numbers
 * the round-one guards check.
 */
namespace ClientLogic
{
    /// <summary>
    /// 副本7:暗巢基地-红牛城
    /// </summary>
    public class ScriptCombat_7144 : CombatEventListener
    {
        /// <summary>
        /// 我们不该来到这里：战斗回合等于1，第一次遇到会弹剧情对话，并且召唤大量单位增加战场的压力
        /// </summary>
        /// <returns></returns>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(714401);//出场
                // Each guard is independent. With flags 13511 and 10421 recorded and no others,
                // round one summons 10530, 13715 and 13717; it also summons 15230 only if 15525 is
                // recorded too.
                if (!ExitFlag(13511))//不存在战斗Flag13511，召唤单位接入战场。可以根据需要选择是否添加第二个Flag来权衡战斗中的机械吵个不停
                {
                    Summon(0,2,10,13511, 0);//召唤渲裂.中兵
                }
                if (!ExitFlag(10530))
                {
                   Summon(0,16,11,10530, 30);//召唤阿尔法.水晶兵前排
                }
                if (!ExitFlag(10421))//不存在战斗Flag10421
                {
                    Summon(0,18,10,10421, 30);//召唤尤里.火神兵
                }
                if (!ExitFlag(13715))
                {
                    Summon(0,3,12,13715, 0);//召唤渲裂.水晶兵
                }
                if (!ExitFlag(13717))
                {
                    Summon(0,3,13,13717, 0);//召唤渲裂.水晶兵
                }
                // Opposite sense to the guards above: flag 15525 must exist for 15230 to appear.
                if (ExitFlag(15525))//存在Flag,已战斗过，这里会召唤单位形成二阶段波次的战斗
                {
                    Summon(0,2,8,15230, 120);//召唤i7.天雷兵
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// 兵气壮山河：敌方剩余单位小于等于12个召唤脆兵和弓兵增加压力
        /// </summary>
        /// <returns></returns>
        public bool Event_2()
        {
            // Fires at 12 or fewer enemies and returns false at 13. 15623 is summoned four times
            // with different second and third arguments and no flag check.
            if (EnemyUnitNum <= 12)
            {
                ShowStory(714402);//这是什么爆炸伤害？
                Summon(0,4,3,15622, 60);//召唤脆兵
                // 15713 and 15821 are checked against flags that ScriptCombat_7126 and 7143 record
                // in their Event_12 and Event_13.
                if (!ExitFlag(15713))
                {
                    Summon(0,5, 3, 15713, 60);//召唤脆兵
                }
                if (!ExitFlag(15821))
                {
                    Summon(0,6, 4, 15821, 60);//召唤脆兵
                }
                Summon(1,20,0,15623, 120);//召唤弓兵
                Summon(1,20,1,15623, 120);//召唤弓兵
                Summon(1,21,0,15623, 120);//召唤弓兵
                Summon(1,21,1,15623, 120);//召唤弓兵
                return true;
            }
            return false;
        }
        /// <summary>
        /// 全军貔貅6死亡：13715单位挂了，会弹剧情对话
        /// </summary>
        /// <returns></returns>
        public bool Event_5()
        {
            // Event_5 and Event_6 repeat ScriptCombat_7128 Event_8 and Event_9 with the same
            // stories and flag numbers. Those flags are what ExitFlag(13715) and ExitFlag(13717)
            // test above.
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
        public bool Event_6()
        {
            if (UnitDestory(13717))
            {
                ShowStory(712809);//貔貅8死亡
                AddFlag(13717);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 不断生产1：10530的单位死亡（会弹剧情对话,会增加一个Flag，确保只触发一次）
        /// </summary>
        /// <returns></returns>
        public bool Event_7()
        {
            // Records flag 10530, read by the Event_1 guard before that unit's summon.
            if (UnitDestory(10530))
            {
                ShowStory(714102);
                AddFlag(10530);
                return true;
            }
            return false;
        }
        /// <summary>
        /// i7离场：15230单位挂了，会弹剧情对话
        /// </summary>
        /// <returns></returns>
        public bool Event_8()
        {
            if (UnitDestory(15230))
            {
                ShowStory(714212);//i7离场
                AddFlag(15230);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 尤里跑路：10421单位挂了，会弹剧情对话
        /// </summary>
        /// <returns></returns>
        public bool Event_9()
        {
            // Records flag 10421. Event_1 here, and the matching guards in ScriptCombat_7143 and
            // 7157, test it before summoning 10421.
            if (UnitDestory(10421))
            {
                ShowStory(622612);//挂了
                AddFlag(10421);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 爆炸（目前有2个位置的空地一个死亡一个逃跑也会触发这个对话）13511的单位死亡,会显示吵吵的文本
        /// </summary>
        /// <returns></returns>
        public bool Event_10()
        {
            // Same 13511 handler as the other scripts: story 712502, then the flag the Event_1
            // guard reads.
            if (UnitDestory(13511))
            {
                ShowStory(712502);//吵到不行
                AddFlag(13511);
                return true;
            }
            return false;
        }
    }
}
