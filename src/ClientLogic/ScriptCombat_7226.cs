/*
 * Scripts a battle that summons units on round one, then shows a story and records a flag under
 * the unit's number when each listed unit is destroyed. The flags recorded here for 15214, 10338,
 * 10341, 10342, 10343 and 10344 are the numbers ScriptCombat_7227 and 7228 check before summoning
 * those units.
 */
namespace ClientLogic
{
    /// <summary>
    /// 副本7:
    /// </summary>
    public class ScriptCombat_7226 : CombatEventListener
    {
        /// <summary>
        /// 末日厉兽：战斗回合等于1，会弹剧情对话，并且召唤我方单位和一批敌方单位进入战斗
        /// </summary>
        /// <returns></returns>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(722601);//副本四出场
                // 15516 and the eight summons 22145 to 22152 run whenever the round-one branch
                // does. Only 15214 is guarded, by the flag Event_2 records. The eight pass 1 as
                // the first argument, where 15516 and 15214 pass 0.
                Summon(0,1,1,15516, 270);
                if (!ExitFlag(15214))//不存在战斗Flag15214，召唤单位接入战场。可以根据需要选择是否添加第二个Flag来权衡战斗中的机械吵个不停
                {
                    Summon(0,3,3,15214, 270);
                }
                Summon(1,10,5,22145, 120);//召唤赤蚺巨妖
                Summon(1,10,6,22146, 120);
                Summon(1,11,4,22147, 120);
                Summon(1,11,5,22148, 120);
                Summon(1,13,6,22149, 120);
                Summon(1,13,7,22150, 120);
                Summon(1,14,6,22151, 120);
                Summon(1,14,7,22152, 120);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的2：下排单位死亡
        /// </summary>
        /// <returns></returns>
        public bool Event_2()
        {
            // Same story 722503 and flag as ScriptCombat_7225 Event_3 and ScriptCombat_7227
            // Event_4 for unit 15214.
            if (UnitDestory(15214))
            {
                ShowStory(722503);
                AddFlag(15214);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的3：上上单位挂了
        /// </summary>
        /// <returns></returns>
        public bool Event_3()
        {
            // Event_3 to Event_8 cover 10338 and 10340 to 10344, with stories 722603 to 722608 in
            // order.
            if (UnitDestory(10338))
            {
                ShowStory(722603);
                AddFlag(10338);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的4：退散的灵动火挂了
        /// </summary>
        /// <returns></returns>
        public bool Event_4()
        {
            if (UnitDestory(10340))
            {
                ShowStory(722604);
                AddFlag(10340);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的5：陨石系的左上挂了
        /// </summary>
        /// <returns></returns>
        public bool Event_5()
        {
            if (UnitDestory(10341))
            {
                ShowStory(722605);
                AddFlag(10341);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的4：亡灵系的左上挂了
        /// </summary>
        /// <returns></returns>
        public bool Event_6()
        {
            // Records flag 10342, which ScriptCombat_7227 Event_1 checks before summoning 10342.
            if (UnitDestory(10342))
            {
                ShowStory(722606);
                AddFlag(10342);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的7：水晶系的左上挂了
        /// </summary>
        /// <returns></returns>
        public bool Event_7()
        {
            if (UnitDestory(10343))
            {
                ShowStory(722607);
                AddFlag(10343);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 挨打的8：未知系的右上挂了
        /// </summary>
        /// <returns></returns>
        public bool Event_8()
        {
            // Flag 10344 recorded here is the one ScriptCombat_7228 Event_1 checks before its
            // 10344 summon.
            if (UnitDestory(10344))
            {
                ShowStory(722608);
                AddFlag(10344);
                return true;
            }
            return false;
        }
    }
}
