/*
 * Scripts a short battle. On round one it shows a story and summons 13511 and 10530 without
 * consulting any flag. Two handlers show a story and record a flag when UnitDestory reports either
 * unit.
 */
namespace ClientLogic
{
    /// <summary>
    /// 副本2:
    /// </summary>
    public class ScriptCombat_7141 : CombatEventListener
    {
        /// <summary>
        /// 赏金猎人：战斗回合等于1，会弹剧情对话，并且召唤一个中兵（节奏队列）和一个前排单位进入战斗
        /// </summary>
        /// <returns></returns>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(714101);//出场
                // Unlike the other scripts here that summon 13511, this one calls Summon without
                // an ExitFlag check. A recorded 13511 flag therefore does not change this
                // round-one summon.
                Summon(0,4,10,13511, 240);//召唤渲裂.中兵
                Summon(0,13,11,10530, 60);//召唤杀丛.前排
                return true;
            }
            return false;
        }

        /// <summary>
        /// 出来3：10530的单位死亡（会弹剧情对话,会增加一个Flag，确保只触发一次）
        /// </summary>
        /// <returns></returns>
        public bool Event_2()
        {
            // Story 714102 and flag 10530 are the same ones ScriptCombat_7142, 7143 and 7144 use
            // when 10530 is destroyed.
            if (UnitDestory(10530))
            {
                ShowStory(714102);
                AddFlag(10530);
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
    }
}
