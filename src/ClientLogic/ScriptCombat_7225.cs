/*
 * Scripts a battle that shows a story and summons up to three units on round one, then shows a
 * numbered story when particular units are destroyed. Most handlers also record a flag under the
 * unit's number, but Event_4, Event_5 and Event_6 only show their story. Only 15214 is summoned
 * behind a flag check. Event_3 records that flag, the same number ScriptCombat_7226 and 7227 test
 * before their 15214 summons.
 */
namespace ClientLogic
{
    /// <summary>
    /// 副本7:
    /// </summary>
    public class ScriptCombat_7225 : CombatEventListener
    {
        /// <summary>
        /// 挨打的1：战斗回合等于1，会弹剧情对话，并且召唤三个单位进入战斗（15214按Flag召唤）
        /// </summary>
        /// <returns></returns>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(722501);//出场
                // 15516 and 13706 are summoned whenever the round-one branch runs. 13706 is also
                // the unit Event_2 waits on.
                Summon(0,2,1,15516, 210);
                Summon(0,3,2,13706, 180);
                // Only this summon is skipped once flag 15214 exists; the story and the two calls
                // above still run.
                if (!ExitFlag(15214))//不存在战斗Flag15214，召唤单位接入战场。可以根据需要选择是否添加第二个Flag来权衡战斗中的机械吵个不停
                {
                    Summon(0,3,5,15214, 180);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的1：左上单位死亡
        /// </summary>
        /// <returns></returns>
        public bool Event_2()
        {
            if (UnitDestory(13706))
            {
                ShowStory(722502);
                AddFlag(13706);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的2：下排单位死亡
        /// </summary>
        /// <returns></returns>
        public bool Event_3()
        {
            // Same story 722503 as ScriptCombat_7226 Event_2 and ScriptCombat_7227 Event_4, which
            // handle the same unit.
            if (UnitDestory(15214))
            {
                ShowStory(722503);
                AddFlag(15214);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的3：毒物挂了
        /// </summary>
        /// <returns></returns>
        public bool Event_4()
        {
            // Event_4 to Event_6 return true right after the story without calling AddFlag, unlike
            // the other handlers in this file.
            if (UnitDestory(13324))
            {
                ShowStory(722504);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的4：圣光挂了
        /// </summary>
        /// <returns></returns>
        public bool Event_5()
        {
            if (UnitDestory(13325))
            {
                ShowStory(722505);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的5：电光挂了
        /// </summary>
        /// <returns></returns>
        public bool Event_6()
        {
            if (UnitDestory(13327))
            {
                ShowStory(722506);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的6：万物系看着也化了
        /// </summary>
        /// <returns></returns>
        public bool Event_7()
        {
            // Story numbers follow the handler: 722507 here, then 722509, 722510 and 722512 for
            // Event_9 to Event_11 on 13709, 13710 and 13712.
            if (UnitDestory(13329))
            {
                ShowStory(722507);
                AddFlag(13329);
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// 挨打的9：13709的单位死亡
        /// </summary>
        /// <returns></returns>
        public bool Event_9()
        {
            if (UnitDestory(13709))
            {
                ShowStory(722509);
                AddFlag(13709);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的10：13710的单位死亡
        /// </summary>
        /// <returns></returns>
        public bool Event_10()
        {
            if (UnitDestory(13710))
            {
                ShowStory(722510);
                AddFlag(13710);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的12：下排单位死亡
        /// </summary>
        /// <returns></returns>
        public bool Event_11()
        {
            if (UnitDestory(13712))
            {
                ShowStory(722512);
                AddFlag(13712);
                return true;
            }
            return false;
        }
    }
}
