/*
 * Holds one equipment's static stats as a serializable template. PropHandler.GetShots scales Shots
 * by the equipped count, and IsAttackEquip treats any nonzero MainType as an attack item.
 */
namespace Common
{
    [System.Serializable]
    public class EquipTemplate : PropertyTemplate
    {
        public MyEquipType EquipType;//装备类型
        public int Etype;//小类型
        public int Attack;//主炮攻击力
        /// <summary>
        /// PropHandler.GetShots reads this as the shot count per unit and multiplies it by EquipNum
        /// before applying props and bonuses.
        /// </summary>
        public float Shots;//攻击范围
        public int Cost;//消耗
        public int Weight;//占用吨位
        public int Hp;//生命值
        public int Defend;//防御力
        public int Hitrate;//命中率
        public int Dodge;//回避率
        public int Load;//装载人
        public int Ammo;//弹药量
        public int MainType;//对于战斗舰船类型
        public int Price;
        public int MainChapter;
        public MyEquipQuality Quality;
        public int RateBreakWater;
        public int RateBreakCannon;
        public int RateBreakMast;
        public int RateBreakFire;
        public int RateBreak;
        public int Intercept;
        public int Move;
        public int ExtraValue;
        public EquipExtraClass ExtraClass;
        public string EquipAccess;
        public string EquipDesc;

        public EquipTemplate()
        {
        }

        /// <summary>
        /// Zero MainType means not an attack equipment. Every other value, including negatives,
        /// counts as attack.
        /// </summary>
        public bool IsAttackEquip()
        {
            return MainType != 0;
        }
    }
}
