/*
 * Builds one support gun from the support table row with the given id. Equip and EquipNum make an
 * EquipMent at slot 0 with no owning role, and the other columns fill the hit rate, icon and cast
 * effect. HasCast is the only state that can change after construction.
 */
namespace ClientLogic
{
    /// <summary>
    /// 支援火炮，数据来自role_support.csv（DataManager.Support_Role_Table）的一行
    /// </summary>
    public class SupportRole
    {
        public EquipMent EquipMent { get; private set; }
        public int HitRate { get; private set; }
        public string Icon { get; private set; }
        public string CastEffect { get; private set; }
        public bool HasCast { get; set; }

        public SupportRole(string id)
        {
            // role_support.csv 列: Id,Equip,EquipNum,HitRate,Icon,CastEffect
            CSVTable table = Singleton<DataManager>.getInstance().Support_Role_Table;
            // int.Parse throws a FormatException when EquipNum or HitRate is not an integer.
            EquipMent = new EquipMent(table[id, "Equip"], int.Parse(table[id, "EquipNum"]), 0, null);
            HitRate = int.Parse(table[id, "HitRate"]);
            Icon = table[id, "Icon"];
            CastEffect = table[id, "CastEffect"];
        }

        /// <summary>
        /// 打击范围为所用装备的最大射程
        /// </summary>
        public int GetAttackRange()
        {
            return EquipMent.GetEquipRangeMax();
        }
    }
}
