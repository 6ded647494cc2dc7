/*
 * Links each resource to its Const item class id; casting yields the id.
 */
namespace Common
{
    /// <summary>
    /// 资源的物品id
    /// </summary>
    public enum Resource
    {
        MONEY_NUM = Const.MONEY_CLASS_ID,
        OIL_NUM = Const.OIL_CLASS_ID,
        BOMB_NUM = Const.BOMB_CLASS_ID,
        IRON_NUM = Const.IRON_CLASS_ID,
        GOLD_NUM = Const.ALUMINUM_CLASS_ID
    }
}
