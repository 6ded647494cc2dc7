/*
 * Extends the CombatEndGui results window with a list of spoils. Init hides the template row. Open
 * destroys the rows left from the previous battle. InitData then clones the template once per
 * bonus under the template's own parent and fills each clone. InitData adds rows without clearing,
 * so Open must come first or old rows stay beside the new ones.
 */
using System.Collections.Generic;
using Common;

namespace ClientLogic
{
    /// <summary>
    /// 战斗结算界面：CellGrid 结束战斗时打开。结算、返回和存档沿用 CombatEndGui，这里再列出战利品
    /// </summary>
    public class VictorySpoilsGui : CombatEndGui
    {
        public static new readonly string GuiName = "VictorySpoilsGui";

        public SpoilsTemplate SpoilsItemTemplate;   //战利品模板，每个奖励复制一份

        private readonly List<SpoilsTemplate> mySpoilsItems = new List<SpoilsTemplate>();

        public override void Init()
        {
            base.Init();
            SpoilsItemTemplate.gameObject.SetActive(false);
        }

        // 每场战斗结束时打开，先清掉上一场的战利品
        public override void Open()
        {
            base.Open();
            foreach (SpoilsTemplate item in mySpoilsItems)
            {
                Destroy(item.gameObject);
            }
            mySpoilsItems.Clear();
        }

        public void InitData(List<BonusD.BonusData> list)
        {
            foreach (BonusD.BonusData data in list)
            {
                SpoilsTemplate item = Instantiate(SpoilsItemTemplate, SpoilsItemTemplate.transform.parent);
                // The name comes from the row count before Add, so rows are named Spoils0, Spoils1
                // and so on.
                item.name = "Spoils" + mySpoilsItems.Count;
                item.gameObject.SetActive(true);
                item.InitData(data);
                mySpoilsItems.Add(item);
            }
        }
    }
}
