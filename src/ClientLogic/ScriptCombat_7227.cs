/*
 * Scripts a battle in three steps. Round one shows a story and summons units, four of them behind
 * flag checks. Round three adds a further eight summons. From round five on, if MyUnitNum is 3 or
 * fewer, it shows a story and calls Retreat. Event_4 records flag 15214 when that unit is
 * destroyed, matching the guard in Event_1.
 */
namespace ClientLogic
{
    /// <summary>
    /// 副本7:动力的轰鸣Ⅰ-战场
    /// </summary>
    public class ScriptCombat_7227 : CombatEventListener
    {
        /// <summary>
        /// 废铁王座：战斗回合等于1，会弹剧情对话，并且召唤我方单位和大量敌方单位进入战斗
        /// </summary>
        /// <returns></returns>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(722701);//出场 
                Summon(0,8,14,15517, 60);
                // Skips only 15214 when its flag exists; 15517 above and the summons after this
                // guard do not depend on it.
                if (!ExitFlag(15214))//不存在战斗Flag15214，召唤单位接入战场。可以根据需要选择是否添加第二个Flag来权衡战斗中的机械吵个不停
                {
                    Summon(0,5,10,15214, 300);
                }
                Summon(1,16,4,13259, 60);//召唤恶魔师
                Summon(1,15,3,13260, 60);
                Summon(1,14,3,13261, 60);
                Summon(1,13,2,13262, 60);
                // 10338, 10341, 10342 and 10343 are skipped once ScriptCombat_7226 has recorded
                // their flags on destruction. The 1325x and 2217x/2218x summons have no check.
                if (!ExitFlag(10338))
                {
                    Summon(1,9,9,10338, 120);
                }
                if (!ExitFlag(10341))
                {
                    Summon(1,10,9,10341, 120);
                }
                if (!ExitFlag(10342))
                {
                    Summon(1,11,8,10342, 120);
                }
                if (!ExitFlag(10343))
                {
                    Summon(1,12,8,10343, 120);
                }
                Summon(1,10,3,22178, 60);//游侠
                Summon(1,11,3,22179, 60);
                Summon(1,10,4,22180, 60);
                Summon(1,11,4,22181, 60);
                Summon(1,10,6,22182, 60);
                Summon(1,11,6,22183, 60);
                Summon(1,10,7,22184, 60);
                Summon(1,11,7,22185, 60);
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// 挨打的1：第三回合右上机械女王出场
        /// </summary>
        /// <returns></returns>
        public bool Event_2()
        {
            // Equality on 3, so this wave belongs to round 3 alone. All eight calls pass 1 first
            // and 330 last, and none is flag-guarded.
            if (MyRoundNum == 3)
            {
                ShowStory(722702);//出场1 
                Summon(1,0,13,22186, 330);//狗头人
                Summon(1,1,11,22187, 330);//独眼巨人
                Summon(1,1,14,22188, 330);//沉睡女王
                Summon(1,2,13,22189, 330);//鸾儿
                Summon(1,3,11,22190, 330);
                Summon(1,3,14,22191, 330);
                Summon(1,4,13,22192, 330);
                Summon(1,5,11,22193, 330);
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// 喇叭击穿
        /// </summary>
        /// <returns></returns>
        public bool Event_3()
        {
            // Both parts must hold: round 5 with 3 units fires, but round 5 with 4 units or round
            // 4 with 2 units does not. Because it uses >= rather than ==, the condition stays true
            // on every later round while the count is 3 or fewer.
            if (MyRoundNum >= 5 && MyUnitNum <= 3)
            {
                ShowStory(722703);//战斗最常回合后队伍小于等于3人则暗巢会因为战斗时间过长而胜利
                Retreat(1, -1);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的2：下排单位死亡
        /// </summary>
        /// <returns></returns>
        public bool Event_4()
        {
            if (UnitDestory(15214))
            {
                ShowStory(722503);
                AddFlag(15214);
                return true;
            }
            return false;
        }
    }
}
