/*
 * Holds one slot's equipment and its count for an owning Role. It derives the slot's range, damage
 * and ammo cost from the item plus bonuses from the owner's equipment. OwnerExtra picks the extra
 * class that matches this item's BonusType from RangeClasses or DamageClasses, and sums a value
 * over the owner's equipment of that class.
 */
using System;
using Common;

namespace ClientLogic
{
    /// <summary>
    /// 角色的一个装备槽：装着EquipNum件Equip（Equip.Amount与EquipNum相同，卸下时整体放回背包）
    /// </summary>
    public class EquipMent : MySerializable
    {
        // 按装备的BonusType（1 火炮, 2 鱼雷, 3 航空）对应同一角色上加射程、加攻击的装备
        private static readonly EquipExtraClass[] RangeClasses = { EquipExtraClass.NONE, EquipExtraClass.RANGEGUN, EquipExtraClass.RANGEFISH, EquipExtraClass.RANGEAIR };
        private static readonly EquipExtraClass[] DamageClasses = { EquipExtraClass.NONE, EquipExtraClass.DAMAGEGUN, EquipExtraClass.DAMAGEFISH, EquipExtraClass.DAMAGEAIR };
        private const int AirBonusType = 3;
        // 火炮/鱼雷增程装备每格射程弹耗+50%；航空增程不加弹耗，加的是航空输出（Role.BonusCarrier）
        private const int RangeCostRate = 50;
        // 装甲破坏，同Unit撞击时加的buff
        private const int ArmorBreakBuffId = 100;

        public Equip Equip;
        public int EquipNum;
        public int PosIndex;
        public Role Owner;
        public int AttackRound;
        public int AttackTime;

        public EquipMent(string classId, int equipNum, int posIndex, Role owner)
        {
            // classId must be numeric, because int.Parse throws otherwise.
            Equip = PropertyD.Instance.CreatePropertyEntity<Equip>(int.Parse(classId));
            Equip.Amount = equipNum;
            EquipNum = equipNum;
            PosIndex = posIndex;
            Owner = owner;
        }

        public int GetEquipMentType()
        {
            return Equip.Type;
        }

        public int GetEquipRangeMin()
        {
            return Equip.RangeMin;
        }

        public int GetEquipRangeMax()
        {
            return Equip.RangeMax + OwnerExtra(RangeClasses, t => t.ExtraValue);
        }

        public int GetEquipDamage()
        {
            return Equip.Attack + OwnerExtra(DamageClasses, t => t.ExtraValue);
        }

        /// <summary>
        /// Cost×数量，加上同一角色的增程、增伤装备带来的弹耗百分比
        /// </summary>
        public int GetEquipMentAmmoCost()
        {
            int rate = OwnerExtra(DamageClasses, t => t.ExtraValue)
                + OwnerExtra(RangeClasses, t => Equip.BonusType == AirBonusType ? 0 : t.ExtraValue * RangeCostRate);
            // Example: Cost 10, EquipNum 2, and a gun whose owner has damage extras of 20 and a
            // range extra of 1 give rate 20 + 1*50 = 70, so the cost is 10*2*170/100 = 34. For an
            // air item the range part is 0. Integer division truncates the result.
            return Equip.Cost * EquipNum * (100 + rate) / 100;
        }

        /// <summary>
        /// 命中后给目标加的buff：按RateBreak（百分比）几率装甲破坏，否则0（不加）
        /// </summary>
        public int AddDebuffID()
        {
            // Range(0, 100) on ints yields 0 to 99, so a RateBreak of 30 breaks armour 30% of the
            // time, a value of 100 or more always does, and 0 or less never does.
            return UnityEngine.Random.Range(0, 100) < Equip.EquipTemplate.RateBreak ? ArmorBreakBuffId : 0;
        }

        private int OwnerExtra(EquipExtraClass[] classes, Func<EquipTemplate, int> value)
        {
            int bonusType = Equip.BonusType;
            if (Owner == null || bonusType <= 0 || bonusType >= classes.Length)
            {
                return 0;
            }
            return Owner.EquipSum(t => t.ExtraClass == classes[bonusType] ? value(t) : 0, false);
        }
    }
}
