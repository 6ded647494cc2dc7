namespace ClientLogic
{
    /// <summary>
    /// 装备大类，对应EquipTemplate.MainType
    /// </summary>
    public enum EquipMainClass
    {
        Weapon = 1
    }
}
