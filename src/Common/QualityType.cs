/*
 * Quality values taken from MyEquipQuality, so integer casts carry across.
 */
namespace Common
{
    /// <summary>
    /// 装备品质，数值同MyEquipQuality
    /// </summary>
    public enum QualityType
    {
        QT_CYAN = (int)MyEquipQuality.BLUE
    }
}
