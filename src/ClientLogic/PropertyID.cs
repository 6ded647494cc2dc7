/*
 * Each enum value is the matching Const class id, so casting it to int gives the resource's item
 * class id.
 */
using Common;

namespace ClientLogic
{
    /// <summary>
    /// 资源的物品id
    /// </summary>
    public enum PropertyID
    {
        Money = Const.MONEY_CLASS_ID,
        Oil = Const.OIL_CLASS_ID,
        Ammo = Const.BOMB_CLASS_ID,
        Steel = Const.IRON_CLASS_ID,
        Bauxite = Const.ALUMINUM_CLASS_ID
    }
}
