namespace Common
{
    /// <summary>
    /// 装备大类，对应EquipTemplate.MainType
    /// </summary>
    public enum EquipType
    {
        主炮 = 1
    }
}
