/*
 * Provides the same five resource class ids from Const under these constant names, so they can be
 * used wherever an int id is expected.
 */
using Common;

namespace ClientLogic
{
    /// <summary>
    /// 资源的物品id
    /// </summary>
    public class RolePropertyId
    {
        public const int Guangyin = Const.MONEY_CLASS_ID;
        public const int Equip3 = Const.OIL_CLASS_ID;
        public const int Equip4 = Const.BOMB_CLASS_ID;
        public const int Equip5 = Const.IRON_CLASS_ID;
        public const int Equip6 = Const.ALUMINUM_CLASS_ID;
    }
}
