/*
 * Scripts a battle in two waves. Round one summons up to four units according to flags. Once the
 * enemy count falls to 9 or fewer, a second wave of up to five summons follows. Destruction
 * handlers show a story or dialog and record the unit's number as a flag. The flags recorded here
 * for 10530, 10421, 15713, 15821 and 13511 are the numbers that the round-one and second-wave
 * guards test.
 */
namespace ClientLogic
{
    /// <summary>
    /// 副本7:
    /// </summary>
    public class ScriptCombat_7143 : CombatEventListener
    {
        /// <summary>
        /// 下排宝贝们：战斗回合等于1，会弹剧情对话，并且按Flag召唤单位进入战斗
        /// </summary>
        /// <returns></returns>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(714301);//出场
                // Three guards skip their summon while a flag exists. The 15525 guard runs the
                // other way and summons 15230 only when that flag is present.
                if (!ExitFlag(13511))//不存在战斗Flag13511，召唤单位接入战场。可以根据需要选择是否添加第二个Flag来权衡战斗中的机械吵个不停
                {
                    Summon(0, 12, 9, 13511, 120);//召唤渲裂.大阵
                }
                if (!ExitFlag(10530))
                {
                    Summon(0,13,8,10530, 120);//召唤阿尔法.水晶兵
                }
                if (ExitFlag(15525))//存在Flag,已战斗过，这里会召唤单位形成二阶段波次的战斗
                {
                    Summon(0,10,11,15230, 120);//召唤i7.天雷兵
                }
                // 10421 is the unit Event_9 waits on; its flag is recorded there.
                if (!ExitFlag(10421))//不存在战斗Flag10421
                {
                    Summon(0,14,8,10421, 120);//召唤尤里.火神兵
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// 上排兵与隔壁都挂了1：当敌人剩下9个单位时出现上排兵与隔壁都挂了
        /// </summary>
        /// <returns></returns>
        public bool Event_2()
        {
            // Threshold 9 with <=. At 10 enemies it returns false; at 9 or fewer it shows 714302
            // and summons, so the count need not hit 9 exactly.
            if (EnemyUnitNum <= 9)
            {
                ShowStory(714302);//隔壁都挂了1
                // 15622 and both 15220 summons have no flag check. Only 15713 and 15821 are
                // guarded, by the flags Event_12 and Event_13 record. 15220 is passed twice, with
                // different second and third arguments.
                Summon(0,12,2,15622, 60);//召唤脆兵
                if (!ExitFlag(15713))
                {
                    Summon(0, 13, 2, 15713, 60);//召唤脆兵
                }
                if (!ExitFlag(15821))
                {
                    Summon(0, 12, 3, 15821, 60);//召唤脆兵
                }
                Summon(1,6,1,15220, 60);//召唤骑乘亡灵
                Summon(1, 5, 0, 15220, 60);//召唤骑乘亡灵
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
            // Same story and flag as ScriptCombat_7141 Event_2 for 10530.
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
        /// 尤里跑路：10421单位挂了，会弹对话
        /// </summary>
        /// <returns></returns>
        public bool Event_9()
        {
            if (UnitDestory(10421))
            {
                // This handler calls ShowDialog where the others in this file call ShowStory. The
                // flag it records is the one Event_1 tests before summoning 10421.
                ShowDialog(714310);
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
            if (UnitDestory(13511))
            {
                ShowStory(712502);//吵到不行
                AddFlag(13511);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的1：15713单位挂了
        /// </summary>
        /// <returns></returns>
        public bool Event_12()
        {
            // Same story numbers as ScriptCombat_7126 Event_12 and Event_13 for the same units.
            // The flags feed the Event_2 guards above.
            if (UnitDestory(15713))
            {
                ShowStory(712612);//挨打的1
                AddFlag(15713);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的2：15821单位挂了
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
