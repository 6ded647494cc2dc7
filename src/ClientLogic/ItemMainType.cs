namespace ClientLogic
{
    /// <summary>
    /// EquipTemplate.MainType：1 耗弹的武器，2 不耗弹时才用的技能（撞击）
    /// </summary>
    public enum ItemMainType
    {
        EquipMent = 1,
        EquipSkill = 2
    }
}
