/*
 * Puts the same five resource class ids from Const into int constants, so code can use them
 * directly where an int is expected.
 */
using Common;

namespace ClientLogic
{
    /// <summary>
    /// 资源的物品id
    /// </summary>
    public class PropertyType
    {
        public const int PT_Gold = Const.MONEY_CLASS_ID;
        public const int PT_Oil = Const.OIL_CLASS_ID;
        public const int PT_Bomb = Const.BOMB_CLASS_ID;
        public const int PT_Iron = Const.IRON_CLASS_ID;
        public const int PT_Aluminium = Const.ALUMINUM_CLASS_ID;
    }
}
