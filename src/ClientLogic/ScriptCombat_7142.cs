/*
 * Scripts a battle whose round-one summons depend on flags. 13511 and 10530 are summoned only
 * while their flags are absent, and 15230 only once flag 15525 exists. The other three handlers
 * show a story and record the matching flag when one of those units is destroyed.
 */
namespace ClientLogic
{
    /// <summary>
    /// 副本7:
    /// </summary>
    public class ScriptCombat_7142 : CombatEventListener
    {
        /// <summary>
        /// 上排左兵：战斗回合等于1，会弹剧情对话，并且按Flag召唤单位进入战斗
        /// </summary>
        /// <returns></returns>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(714201);//出场
                if (!ExitFlag(13511))//不存在战斗Flag13511，召唤单位接入战场。可以根据需要选择是否添加第二个Flag来权衡战斗中的机械吵个不停
                {
                    Summon(0, 10, 9, 13511, 60);//召唤渲裂.中兵
                }
                if (!ExitFlag(10530))
                {
                    Summon(0,12,8,10530, 60);//召唤阿尔法.水晶兵
                }
                // The test runs the other way from the two above: 15230 joins only after flag
                // 15525 is recorded. ScriptCombat_7126 Event_5 records that flag when unit 15525
                // is destroyed.
                if (ExitFlag(15525))//存在Flag,已战斗过，这里会召唤单位形成二阶段波次的战斗
                {
                    Summon(0,9,6,15230, 60);//召唤i7.天雷兵
                }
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
        /// 开始新...：10530单位挂了，会弹剧情对话,会增加一个Flag，确保只触发一次
        /// </summary>
        /// <returns></returns>
        public bool Event_11()
        {
            // Records flag 10530, the flag the Event_1 guard reads before summoning that unit.
            if (UnitDestory(10530))
            {
                ShowStory(714102);//开始新的1
                AddFlag(10530);
                return true;
            }
            return false;
        }
        /// <summary>
        /// i7离场：15230单位挂了，会弹剧情对话
        /// </summary>
        /// <returns></returns>
        public bool Event_12()
        {
            // Story 714212 and flag 15230 match Event_8 of ScriptCombat_7143 and 7144.
            if (UnitDestory(15230))
            {
                ShowStory(714212);//i7离场
                AddFlag(15230);
                return true;
            }
            return false;
        }
    }
}
