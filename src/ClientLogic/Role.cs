/*
 * Models one ship built from a RoleCreateInfo: the constructor loads its RoleTemplate and
 * RoleTypeTemplate, fills seven equipment slots from EquipGroup, and then starts Hp and ammo at
 * their equipped maxima. Most stats are recomputed on every read as the template value plus
 * EquipSum over the fitted EquipMents, and some also add PropHandler bonuses, so a change to
 * myEquipMents shows at once. The Get methods use the attached CombatUnit's values while in
 * combat. Equipment checks read equipTypes, equipNums and myEquipMents by slot index, and state
 * changes notify subscribers through events raised with SafeInvokeEx.
 */
using System;
using System.Collections.Generic;
using Common;

namespace ClientLogic
{
    /// <summary>
    /// 舰船。由RoleTemplate和它的RoleTypeTemplate按等级创建；装备槽来自EquipGroup
    /// （每组 [装备小类, 数量, 默认装备id]），属性为模板值加上所装装备的加成。
    /// 公有字段Id、Name、Level、Exp、routeId由MySaveCharacter按名字存取。
    /// </summary>
    public class Role : MySerializable
    {
        // Player按0..6检查装备槽，模板中没有的槽以类型0、数量0补齐
        private const int MaxEquipSlot = 7;
        // 每件增程航空装备的航空输出加成（%）
        private const int RangeAirBonus = 30;
        // 防空率上限，与GameStageCastSkill中空袭命中至少保留10%一致
        private const float MaxAARate = 90f;

        public int Id;
        public string Name;
        public int Level;
        public int Exp;
        public int routeId = -1;
        public Player myPlayer;
        /// <summary>
        /// Keyed by slot index 0..6, and a missing key means an empty slot; equipTypes and
        /// equipNums use the same indexes and are built with seven entries each.
        /// </summary>
        public Dictionary<int, EquipMent> myEquipMents = new Dictionary<int, EquipMent>();
        public List<int> equipTypes = new List<int>();
        public List<int> equipNums = new List<int>();

        public event Action OnEquipUpdated;
        public event Action OnAmmoUpdated;
        public event Action OnHpUpdated;
        public event Action OnAiTypeUpdated;
        public event Action OnNameUpdated;

        private RoleTypeTemplate roleTypeTemplate;
        private int hp;
        private int remainderAmmo;
        private AiStrategyType aiType;

        public Role(RoleCreateInfo info)
        {
            Id = info.RoleId;
            Level = info.Level;
            Exp = info.Exp;
            RoleTemplate = RoleDataD.Instance.GetRoleTemplate(Id);
            roleTypeTemplate = RoleDataD.Instance.GetRoleTypeTemplate(RoleTemplate.Rtype);
            Name = RoleTemplate.Name;
            // Only the first AiIndex entry is used; when there is none, aiType keeps the enum's
            // default value.
            if (RoleTemplate.AiIndex != null && RoleTemplate.AiIndex.Count > 0)
            {
                aiType = (AiStrategyType)RoleTemplate.AiIndex[0];
            }
            PropHandler = new PropHandler(this);
            BuffContainer = new BuffContainer(this);

            // A null EquipGroup counts as no groups, so all seven slots get type 0 and count 0.
            List<List<int>> groups = RoleTemplate.EquipGroup ?? new List<List<int>>();
            for (int i = 0; i < MaxEquipSlot; i++)
            {
                List<int> group = i < groups.Count ? groups[i] : null;
                equipTypes.Add(group != null && group.Count > 0 ? group[0] : 0);
                equipNums.Add(group != null && group.Count > 1 ? group[1] : 0);
                // A group shorter than three entries, or a default id of 0 or less, leaves the
                // slot empty. Example: group [3, 2, 1005] gives slot type 3, count 2, and two
                // pieces of class 1005 already fitted.
                if (group != null && group.Count > 2 && group[2] > 0)
                {
                    myEquipMents[i] = new EquipMent(group[2].ToString(), equipNums[i], i, this);
                }
            }
            // Set only after the slots are filled, because MaxHp and Ammo add equipment values;
            // with template Hp 100 and a stack of two pieces giving Hp 5 each, the ship starts at
            // 110.
            hp = MaxHp;
            remainderAmmo = Ammo;
        }

        #region 模板
        public RoleTemplate RoleTemplate { get; private set; }
        public PropHandler PropHandler { get; private set; }
        public BuffContainer BuffContainer { get; private set; }
        public Unit CombatUnit { get; set; }
        public bool KillEnemyInTurn { get; set; }

        public int Model { get { return RoleTemplate.Model; } }
        public int Escortship { get { return RoleTemplate.Icon; } }
        public int MainChapter { get { return RoleTemplate.MainChapter; } }
        public int Rtype { get { return RoleTemplate.Rtype; } }
        public MyRoleRare Rare { get { return RoleTemplate.Rare; } }
        public MyRoleNation Nation { get { return RoleTemplate.Nation; } }
        public int DestoryExp { get { return RoleTemplate.Exp; } }
        public string TypeName { get { return roleTypeTemplate.Name; } }
        public MoveType MoveType { get { return roleTypeTemplate.MoveType; } }
        public TeamType TeamType { get { return roleTypeTemplate.MyTeamtype; } }
        public bool IsSub { get { return roleTypeTemplate.Sub != 0; } }
        public bool IsLand { get { return MoveType == MoveType.Land; } }
        public int Bays { get { return roleTypeTemplate.Bays; } }
        public int Cannon { get { return roleTypeTemplate.Cannon; } }
        public int Fish { get { return roleTypeTemplate.Fish; } }
        public int Carrier { get { return roleTypeTemplate.Carrier; } }

        /// <summary>
        /// 所在战斗单位的阵营，不在战斗中为0（玩家方）
        /// </summary>
        public int Commander { get { return CombatUnit != null ? CombatUnit.CommanderNumber : 0; } }

        /// <summary>
        /// 技能id → 技能等级（随角色等级）
        /// </summary>
        public Dictionary<int, int> SkillsDic
        {
            get
            {
                // A new dictionary is built on each read, with every skill at the current Level; a
                // repeated id in SkillIds ends up as a single entry.
                var skills = new Dictionary<int, int>();
                if (RoleTemplate.SkillIds != null)
                {
                    foreach (int skillId in RoleTemplate.SkillIds)
                    {
                        skills[skillId] = Level;
                    }
                }
                return skills;
            }
        }
        #endregion

        #region 状态
        public int Hp
        {
            get { return hp; }
            // Fires OnHpUpdated on every assignment, even when the value does not change; this
            // setter does not limit the value to MaxHp.
            set
            {
                hp = value;
                OnHpUpdated?.SafeInvokeEx();
            }
        }

        public int RemainderAmmo
        {
            get { return remainderAmmo; }
            // Follows the same pattern as Hp: there is no range check, and OnAmmoUpdated fires on
            // every write.
            set
            {
                remainderAmmo = value;
                OnAmmoUpdated?.SafeInvokeEx();
            }
        }

        /// <summary>
        /// AI索敌策略，初始为RoleTemplate.AiIndex的第一项
        /// </summary>
        public AiStrategyType AiType
        {
            get { return aiType; }
            set
            {
                aiType = value;
                OnAiTypeUpdated?.SafeInvokeEx();
            }
        }

        public void FireOnNameChange()
        {
            OnNameUpdated?.SafeInvokeEx();
        }

        /// <summary>
        /// 加经验，够RoleLevelTemplate.NeedExp就扣除并升级，直到满级（没有下一级模板）
        /// </summary>
        public void AddExp(int exp)
        {
            // Example: Level 1, Exp 0, AddExp(250), with needs of 100 at level 1, 120 at level 2
            // and 200 at level 3, ends at Level 3 with Exp 30. A need of 0 or less ends the loop.
            Exp += exp;
            int needExp = RoleDataD.Instance.GetRoleLevelUpExpTemplate(Level);
            while (needExp > 0 && Exp >= needExp)
            {
                Exp -= needExp;
                Level++;
                needExp = RoleDataD.Instance.GetRoleLevelUpExpTemplate(Level);
            }
        }
        #endregion

        #region 属性（模板+装备）
        /// <summary>
        /// Hp, Ammo and Load multiply each piece's value by its count; Defend, Move, hit and dodge
        /// count each fitted stack once.
        /// </summary>
        public int MaxHp { get { return RoleTemplate.Hp + EquipSum(t => t.Hp, true); } }
        public int Ammo { get { return RoleTemplate.Ammo + EquipSum(t => t.Ammo, true); } }
        public int Load { get { return RoleTemplate.Load + EquipSum(t => t.Load, true); } }
        public int defend { get { return RoleTemplate.Defend; } }
        public int Defend { get { return defend + EquipSum(t => t.Defend, false); } }
        public int move { get { return roleTypeTemplate.Move; } }
        /// <summary>
        /// The PropHandler Move bonus is cut to an int before it is added.
        /// </summary>
        public int Move { get { return move + EquipSum(t => t.Move, false) + (int)PropHandler.GetPropAddNum(PropKey.Move); } }
        public int fuelCost { get { return RoleTemplate.FuelCost; } }
        /// <summary>
        /// Integer math truncates: fuelCost 10 with a FUELCOST extra of -25 gives 10*75/100 = 7.
        /// </summary>
        public int FuelCost { get { return fuelCost * (100 + Extra(EquipExtraClass.FUELCOST, false)) / 100; } }

        public int BasicHitRate { get { return RoleTemplate.Hitrate; } }
        public int LevelAddHitRate { get { return roleTypeTemplate.Hitrate; } }
        public int HitRate
        {
            // Example: base 60 at Level 5 with 2 per level gives 60 + 4*2 = 68 before equipment
            // and PropHandler bonuses; at Level 1 the level adds nothing.
            get { return BasicHitRate + (Level - 1) * LevelAddHitRate + EquipSum(t => t.Hitrate, false) + (int)PropHandler.GetPropAddNum(PropKey.HitRate); }
        }
        public int BasicDodge { get { return RoleTemplate.Dodge; } }
        public int LevelAddDodge { get { return roleTypeTemplate.Dodge; } }
        public int Dodge
        {
            get { return BasicDodge + (Level - 1) * LevelAddDodge + EquipSum(t => t.Dodge, false) + (int)PropHandler.GetPropAddNum(PropKey.Dodge); }
        }

        public int BonusCannon { get { return Cannon + Extra(EquipExtraClass.CANNON, false); } }
        public int BonusFish { get { return Fish + Extra(EquipExtraClass.FISH, false); } }
        public int BonusCarrier
        {
            // Each RANGEAIR piece counts per EquipNum, so a stack of two adds 60 on top of the
            // CARRIER extras.
            get { return Carrier + Extra(EquipExtraClass.CARRIER, false) + EquipSum(t => t.ExtraClass == EquipExtraClass.RANGEAIR ? RangeAirBonus : 0, true); }
        }

        public int Intercept { get { return EquipSum(t => t.Intercept, false); } }
        public int Antiair { get { return Extra(EquipExtraClass.ANTIAIR, true); } }
        /// <summary>
        /// Example: Antiair 50 gives 50, and Antiair 450 reaches the 90 cap; the int cast drops the
        /// fraction, so Antiair 10 gives 16.
        /// </summary>
        public int AARate { get { return (int)AntiairRate(Antiair); } }
        public int Atrop { get { return Extra(EquipExtraClass.ANTITROP, false); } }
        /// <summary>
        /// Scales by BonusCarrier as a percentage with integer division: an AIRCTRL total of 40 and
        /// BonusCarrier 50 give 40*150/100 = 60.
        /// </summary>
        public int ShipActrl { get { return Extra(EquipExtraClass.AIRCTRL, true) * (100 + BonusCarrier) / 100; } }
        public int LocalActrl { get { return ShipActrl; } }

        /// <summary>
        /// 撞击（MainType 2 的装备）一次的伤害，按DamageFormula6
        /// </summary>
        public int Impact
        {
            get
            {
                // Returns the value for the first MainType 2 equipment with positive damage that
                // the dictionary enumeration reaches; any later ones are ignored, and 0 means no
                // piece qualifies.
                foreach (var equipMent in myEquipMents.Values)
                {
                    int attack = equipMent.GetEquipDamage();
                    if (equipMent.Equip.EquipTemplate.MainType == (int)ItemMainType.EquipSkill && attack > 0)
                    {
                        return Formula.DamageFormula6(new DamageFormulaPara(0, 0, attack, 0, 0, MaxHp, Move));
                    }
                }
                return 0;
            }
        }
        #endregion

        #region 战斗中取值（在战斗中时含战斗单位的临时加成）
        /// <summary>
        /// In combat the CombatUnit's value replaces the equipment-based one entirely, and outside
        /// combat it falls back to Antiair; the next three getters follow the same rule.
        /// </summary>
        public int GetAntiair()
        {
            return CombatUnit != null ? CombatUnit.Antiair : Antiair;
        }

        public int GetAtrop()
        {
            return CombatUnit != null ? CombatUnit.Atrop : Atrop;
        }

        public int GetIntercept()
        {
            return CombatUnit != null ? CombatUnit.Intercept : Intercept;
        }

        public int GetShipActrl()
        {
            return CombatUnit != null ? CombatUnit.ShipActrl : ShipActrl;
        }

        public float GetAARate()
        {
            // Uses the combat-aware antiair and keeps the fraction, whereas AARate truncates it.
            return AntiairRate(GetAntiair());
        }

        /// <summary>
        /// 各攻击装备的攻击之和
        /// </summary>
        public int GetAttack()
        {
            // Returns 0 when no attack equipment is fitted.
            int attack = 0;
            foreach (var equipMent in myEquipMents.Values)
            {
                if (equipMent.Equip.EquipTemplate.IsAttackEquip())
                {
                    attack += equipMent.GetEquipDamage();
                }
            }
            return attack;
        }

        /// <summary>
        /// 各攻击装备的射数之和
        /// </summary>
        public float GetShots()
        {
            float shots = 0;
            foreach (var equipMent in myEquipMents.Values)
            {
                if (equipMent.Equip.EquipTemplate.IsAttackEquip())
                {
                    shots += PropHandler.GetShots(equipMent);
                }
            }
            return shots;
        }

        /// <summary>
        /// 攻击装备中最远的射程
        /// </summary>
        public int GetAttackRange()
        {
            // Starts at 0, so a ship with no attack equipment reports a range of 0.
            int range = 0;
            foreach (var equipMent in myEquipMents.Values)
            {
                if (equipMent.Equip.EquipTemplate.IsAttackEquip())
                {
                    range = Math.Max(range, equipMent.GetEquipRangeMax());
                }
            }
            return range;
        }

        public bool HasAntiSub()
        {
            return HasSlotType(t => t.IsAntiSub());
        }

        public bool HasService()
        {
            return HasSlotType(t => t.IsService());
        }

        public bool HasSupply()
        {
            return HasSlotType(t => t.IsSupply());
        }
        #endregion

        #region 装备
        /// <summary>
        /// 类型与槽一致，数量足够，且不超重
        /// </summary>
        public bool CanEquip(Equip myEquip, int myEquipmentIndex)
        {
            // The index must be in 0..6. A slot whose count is 0 never accepts equipment, and the
            // type must match exactly before the stock and weight checks run.
            return equipNums[myEquipmentIndex] > 0 && equipTypes[myEquipmentIndex] == myEquip.Type
                && !IsAmountLess(myEquip, myEquipmentIndex) && !IsOverweight(myEquip, myEquipmentIndex);
        }

        /// <summary>
        /// 背包中这堆（加上槽里已装的同种装备）不够槽需要的数量
        /// </summary>
        public bool IsAmountLess(Equip myEquip, int myEquipmentIndex)
        {
            // Example: two pieces are in the bag, the slot needs three and already holds one of
            // the same class; 2 + 1 = 3 is not less, so the amount is enough.
            int amount = myEquip.Amount;
            if (IsSame(myEquip, myEquipmentIndex))
            {
                amount += myEquipMents[myEquipmentIndex].EquipNum;
            }
            return amount < equipNums[myEquipmentIndex];
        }

        /// <summary>
        /// 换上后其它槽的重量加上这件×槽数量超过载重（换下的装备不再提供载重，换上的提供）
        /// </summary>
        public bool IsOverweight(Equip myEquip, int myEquipmentIndex)
        {
            // Load already includes the current slot's load, so that load is taken out and the
            // candidate's load added. Example: Load 100 with slot 0 holding one piece of load 10,
            // a candidate of weight 20 and load 0, slot count 2, and other slots weighing 50 gives
            // weight 90 against load 90, which is not overweight.
            int num = equipNums[myEquipmentIndex];
            int weight = myEquip.Weight * num;
            int load = Load + myEquip.EquipTemplate.Load * num;
            foreach (var kv in myEquipMents)
            {
                var template = kv.Value.Equip.EquipTemplate;
                if (kv.Key == myEquipmentIndex)
                {
                    load -= template.Load * kv.Value.EquipNum;
                }
                else
                {
                    weight += template.Weight * kv.Value.EquipNum;
                }
            }
            return weight > load;
        }

        /// <summary>
        /// 槽里已装着同一种装备
        /// </summary>
        public bool IsSame(Equip myEquip, int myEquipmentIndex)
        {
            EquipMent equipMent;
            // Returns false for an empty slot, and compares by ClassId only.
            return myEquipMents.TryGetValue(myEquipmentIndex, out equipMent) && equipMent.Equip.ClassId == myEquip.ClassId;
        }

        public void AddEquipment(string classId, int amount, int index)
        {
            // Does not run CanEquip or adjust Hp or ammo; OnEquipUpdated fires after the slot is
            // set.
            myEquipMents[index] = new EquipMent(classId, amount, index, this);
            OnEquipUpdated?.SafeInvokeEx();
        }

        /// <summary>
        /// 卸下后生命、弹药不超过新的上限
        /// </summary>
        public void RemoveEquipment(int index)
        {
            // The slot is removed first so MaxHp and Ammo are recomputed without it. The Hp and
            // ammo events fire before OnEquipUpdated, and removing an empty slot still fires
            // OnEquipUpdated.
            myEquipMents.Remove(index);
            if (hp > MaxHp)
            {
                Hp = MaxHp;
            }
            if (remainderAmmo > Ammo)
            {
                RemainderAmmo = Ammo;
            }
            OnEquipUpdated?.SafeInvokeEx();
        }

        /// <summary>
        /// 所装装备某项模板值之和，perCount时乘以装备数量
        /// </summary>
        internal int EquipSum(Func<EquipTemplate, int> value, bool perCount)
        {
            int sum = 0;
            foreach (var equipMent in myEquipMents.Values)
            {
                // Example: a stack of three pieces with Hp 5 adds 15 when perCount is true and 5
                // when it is false.
                sum += value(equipMent.Equip.EquipTemplate) * (perCount ? equipMent.EquipNum : 1);
            }
            return sum;
        }

        private int Extra(EquipExtraClass extraClass, bool perCount)
        {
            // Only equipment whose ExtraClass matches contributes its ExtraValue; every other
            // piece adds 0.
            return EquipSum(t => t.ExtraClass == extraClass ? t.ExtraValue : 0, perCount);
        }

        private bool HasSlotType(Func<EquipTypeTemplate, bool> check)
        {
            // Checks the slot types given by the template rather than what is fitted, and skips
            // any type that has no template.
            foreach (int type in equipTypes)
            {
                var template = PropertyD.Instance.GetEquipTypeTemplate(type);
                if (template != null && check(template))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 防空值换算成防空率（%）：空袭命中乘以 50/(防空+50)，即防空率 = 防空/(防空+50)
        /// </summary>
        private static float AntiairRate(int antiair)
        {
            // At antiair 450 the formula reaches exactly 90, so any higher value is held at the
            // cap.
            return Math.Min(MaxAARate, antiair * 100f / (antiair + 50f));
        }
        #endregion
    }
}
