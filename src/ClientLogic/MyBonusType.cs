/*
 * Gives BonusType.Item a name for achievement bonus use.
 */
using Common;

namespace ClientLogic
{
    /// <summary>
    /// 成就奖励的类型
    /// </summary>
    public class MyBonusType
    {
        public const BonusType eAchievementBonus_Item = BonusType.Item;
    }
}
