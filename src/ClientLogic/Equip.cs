/*
 * Exposes an equipment item's stats by looking up its EquipTemplate by ClassId and, through that
 * template's Etype, its EquipTypeTemplate. Nothing is cached, so every property read repeats the
 * lookups. A type-template property therefore costs two lookups and reflects the template data as
 * it is at that moment.
 */
using Common;

namespace ClientLogic
{
    /// <summary>
    /// 装备，属性取自EquipTemplate和它的小类EquipTypeTemplate
    /// </summary>
    public class Equip : PropertyEntity
    {
        public EquipTemplate EquipTemplate
        {
            get { return PropertyD.Instance.GetPropertyTemplate<EquipTemplate>(ClassId); }
        }

        public EquipTypeTemplate TypeTemplate
        {
            get { return PropertyD.Instance.GetEquipTypeTemplate(Type); }
        }

        /// <summary>
        /// Type comes from the item template and selects the type template that the properties
        /// below and GetAttackType read.
        /// </summary>
        public int Type { get { return EquipTemplate.Etype; } }
        public MyEquipQuality Quality { get { return EquipTemplate.Quality; } }
        public int Attack { get { return EquipTemplate.Attack; } }
        public float Shots { get { return EquipTemplate.Shots; } }
        public int Cost { get { return EquipTemplate.Cost; } }
        public int Weight { get { return EquipTemplate.Weight; } }
        public int Hp { get { return EquipTemplate.Hp; } }
        public string EquipAccess { get { return EquipTemplate.EquipAccess; } }
        public string EquipDesc { get { return EquipTemplate.EquipDesc; } }

        public string EquipTypeName { get { return TypeTemplate.Name; } }
        public int BonusType { get { return TypeTemplate.BonusType; } }
        public int RangeMin { get { return TypeTemplate.Range_min; } }
        public int RangeMax { get { return TypeTemplate.Range_max; } }
        public int RangeIcon { get { return TypeTemplate.Icon; } }
        public bool Airattack { get { return TypeTemplate.Airattack; } }
        public float CV { get { return TypeTemplate.CV; } }
        public int Statement { get { return TypeTemplate.Statement; } }

        public AttackType GetAttackType()
        {
            // Range_type is cast without a check, so a value outside AttackType passes through as
            // an unnamed member.
            return (AttackType)TypeTemplate.Range_type;
        }
    }
}
