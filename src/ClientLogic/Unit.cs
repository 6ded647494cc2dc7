/*
 * Runs one battle unit on a hex map: it holds stats derived from its Role, picks targets for each
 * piece of equipment and resolves hits, repairs or resupply, and moves across cells with an
 * animation. An attack turn runs through the Attack coroutine, which calls FindAttackList for each
 * piece of equipment and then starts one DealDamage coroutine per target; DealDamage in turn uses
 * calcDamage and the target's Defend. DealingDamage, IsAttacking and IsMoving are the flags those
 * coroutines wait on or check. Move updates cell occupancy at once and then animates.
 * FindAvailableCell and FindPath share the traversal rules of IsCellTraversable.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System.Linq;
using Common;
using EventArgs = System.EventArgs;
using Debug = UnityEngine.Debug;

namespace ClientLogic
{
    /// <summary>
    /// Role must be assigned before Initialize or any stat property is read, because nearly every
    /// derived value reads Role without a null check; only AttackRange guards against a null Role.
    /// </summary>
    public abstract class Unit : MonoBehaviour
    {

        public event EventHandler UnitClicked;
        public event EventHandler UnitSelected;
        public event EventHandler UnitDeselected;
        public event EventHandler<AttackEventArgs> UnitDestroyed;
        public event EventHandler<MovementEventArgs> UnitMoved;
        public event EventHandler UnitRetreated;

        public UnitState UnitState { get; set; }

        /// <summary>
        /// Hands the new state to the current UnitState, so UnitState must already be set, which
        /// Initialize does.
        /// </summary>
        public void SetState(UnitState state)
        {
            UnitState.MakeTransition(state);
        }

        public GameObject myBulletPrefab;

        /// <summary>
        /// Extra movement added on top of Role.Move; TotalMovementPoints is their sum and is what
        /// MovementPoints is refilled to.
        /// </summary>
        public int TempMove { get; set; }
        public int TotalMovementPoints
        {
            get { return Role.Move + TempMove; }
        }

        /// <summary>
        /// Copy of ActionPoints taken in Initialize, so OnTurnStart can refill ActionPoints to the
        /// value it had at start-up.
        /// </summary>
        protected int TotalActionPoints;
        public System.Guid UID;

        public int MovementPoints;
        public float MovementSpeed;
        public int MapOrder { get; set; }

        /// <summary>
        /// DealDamage does nothing while this is 0. No code here lowers it; it is only restored in
        /// OnTurnStart.
        /// </summary>
        public int ActionPoints;
        /// <summary>
        /// Side of the unit. calcDamage uses 0 to pick the container's MyActrlRatio, and Attack
        /// compares it with a chosen target's value to decide whether that target is sent to the
        /// friendly or the enemy search.
        /// </summary>
        public int CommanderNumber;

        public Cell Cell { get; set; }

        /// <summary>
        /// Cleared from outside this code; DealDamage waits for it to become false after
        /// MarkAsAttacking before working out the effect.
        /// </summary>
        public bool IsAttacking = false;
        /// <summary>
        /// Set by DealDamage only after all its checks pass and cleared at its end; Attack waits on
        /// it between targets.
        /// </summary>
        public bool DealingDamage = false;


        /// <summary>
        /// Set in Attack once a target list is found, even when the shot is then refused for lack
        /// of ammo or HP; reset in OnTurnStart.
        /// </summary>
        public bool HasAttacked = false;

        /// <summary>
        /// One shared, empty EventArgs instance used for every click event, so no object is
        /// allocated per click.
        /// </summary>
        private static System.EventArgs eventArgs = new System.EventArgs();

        private Role role;

        public abstract void MarkAsDefending(Unit other);
        public abstract void MarkAsAttacking(Unit other, EquipMent equipMent);
        public abstract void MarkAsDestroyed();
        public abstract void MarkAsFriendly();
        public abstract void MarkAsReachableEnemy();
        public abstract void MarkAsSelected();
        public abstract void MarkAsFinished();
        public abstract void UnMark();
        public abstract void UpdateAmmoIconState();

        public Role Role
        {
            get { return role; }
            // Setting a Role also points the Role back at this unit through CombatUnit, which
            // keeps the two linked whenever the role is swapped.
            set
            {
                role = value;
                if (role != null)
                {
                    role.CombatUnit = this;
                }
            }
        }

        //生命值
        public event System.Action HpPointChange;

        public int MaxHp
        {
            get
            {
                return Role.MaxHp;
            }
        }

        public int Hp
        {
            get
            {
                return Role.Hp;
            }
            // Clamps into 0..MaxHp before storing. For example, with MaxHp 100, assigning 130
            // stores 100 and assigning -20 stores 0. This is why repair and damage code can add or
            // subtract raw amounts.
            set
            {
                value = Math.Min(Role.MaxHp, value);
                Role.Hp = Math.Max(0, value);
                if (HpPointChange != null)
                {
                    HpPointChange();
                }
            }
        }

        /// <summary>
        /// Fires the HP event without changing HP, so listeners can redraw after Role.Hp was
        /// changed directly.
        /// </summary>
        public void RefreshHp()
        {
            HpPointChange.SafeInvoke();
        }

        //弹药数量
        public event System.Action AmmoNumChange;

        public int AmmoCount
        {
            get
            {
                return Role.RemainderAmmo;
            }
            // Clamps into 0..Role.Ammo. For example, with Ammo 50, assigning -5 stores 0. Every
            // write fires AmmoNumChange and refreshes the ammo icon, even when the value is
            // unchanged.
            set
            {
                value = Math.Min(Role.Ammo, value);
                Role.RemainderAmmo = Math.Max(0, value);
                AmmoNumChange.SafeInvoke();
                UpdateAmmoIconState();
            }
        }

        public int AttackRange
        {
            get
            {
                if (Role == null)
                {
                    return 0;
                }
                return Role.GetAttackRange();
            }
        }

        /// <summary>
        /// A single static pathfinder shared by every unit; it gets its graph from GetGraphEdges on
        /// each FindPath call.
        /// </summary>
        static IPathfinding pathfinder = new AStarPathfinding();

        public int TmpDefend { get; set; }

        public int DefendCount
        {
            get
            {
                return Role.Defend + TmpDefend;
            }
        }

        public int TmpHitRate { get; set; }
        /// <summary>
        /// Only the temporary level bonus scales hit rate, not Role.Level. For example, base 50,
        /// TmpLevel 2, LevelAddHitRate 5 and TmpHitRate 3 give 50 + 10 + 3 = 63.
        /// </summary>
        public int HitRate
        {
            get
            {
                return Role.HitRate + TmpLevel * Role.LevelAddHitRate + TmpHitRate;
            }
        }            //命中值

        public int TmpDodge { get; set; }
        public int Dodge
        {
            // Built the same way as HitRate: base 30, TmpLevel 1, LevelAddDodge 4 and TmpDodge 0
            // give 34.
            get
            {
                return Role.Dodge + TmpLevel * Role.LevelAddDodge + TmpDodge;
            }
        }                  //回避值

        public int TmpLocalActrl { get; set; }
        public int LocalActrl
        {
            get
            {
                return Role.LocalActrl + TmpLocalActrl;
            }
        }            //局部制空值
        public int TmpShipActrl { get; set; }
        public int ShipActrl
        {
            get
            {
                return Role.ShipActrl + TmpShipActrl;
            }
        }            //舰上制空值

        public int TmpAntiair { get; set; }
        public int Antiair
        {
            get
            {
                return Role.Antiair + TmpAntiair;
            }
        }            //对空值

        public int TmpAtrop { get; set; }
        public int Atrop
        {
            get
            {
                return Role.Atrop + TmpAtrop;
            }
        }               //突防值（来自防空）

        public int TmpIntercept { get; set; }
        public int Intercept
        {
            get
            {
                return Role.Intercept + TmpIntercept;
            }
        }        //拦截值

        public int TmpLevel { get; set; }
        public int Level
        {
            get
            {
                return Role.Level + TmpLevel;
            }
        }               //等级


        //是否在移动
        public bool IsMoving { get; set; }

        public MoveType MoveType
        {
            get
            {
                return Role.MoveType;
            }
        }

        /// <summary>
        /// Reads TotalMovementPoints, so Role must be set first. It snapshots ActionPoints as this
        /// unit's per-turn total and gives the unit a fresh UID on every call.
        /// </summary>
        public virtual void Initialize()
        {
            UID = System.Guid.NewGuid();
            UnitState = new UnitStateNormal(this);
            MovementPoints = TotalMovementPoints;
            TotalActionPoints = ActionPoints;
        }

        //攻击工具提示
        protected virtual void OnMouseDown()
        {
            // The click event fires only through the callback passed to Guide.CanClickCoord for
            // this unit's cell coordinates, so clicks the guide does not allow never reach
            // listeners.
            Guide.CanClickCoord(Cell.OffsetCoord, () =>
            {
                if (UnitClicked != null)
                {
                    this.UnitClicked(this, eventArgs);
                }
            });
        }

        //回合开始
        public virtual void OnTurnStart()
        {
            // Refills movement and action points and clears the attack flags before the buff
            // container is updated. Removal of buffs runs before Apply, so the buffs applied are
            // the ones still present after removal.
            MovementPoints = TotalMovementPoints;

            ActionPoints = TotalActionPoints;
            HasAttacked = false;
            ResetRoleFlag();
            SetState(new UnitStateMarkedAsFriendly(this));

            Role.BuffContainer.TryRemoveBuff();
            Role.BuffContainer.Apply();
        }

        private void ResetRoleFlag()
        {
            Role.KillEnemyInTurn = false;
            foreach (var kv in Role.myEquipMents)
            {
                // Per-turn counters on each piece of equipment start again from zero at the
                // beginning of each turn.
                kv.Value.AttackRound = 0;
                kv.Value.AttackTime = 0;
            }
        }

        //回合结束
        public virtual void OnTurnEnd()
        {
            SetState(new UnitStateNormal(this));
        }

        //销毁
        protected virtual void OnDestroyed()
        {
            // Frees the cell and plays the effects before Destroy. Unity's Destroy takes effect at
            // the end of the frame, so the object and its transform can still be used until then.
            Cell.IsTaken = false;
            EffectManager.getInstance().PlayDestoryEffect(this);
            AudioManager.getInstance().PlayDeadSound(this);
            MarkAsDestroyed();
            Destroy(this.gameObject);
        }

        //撤退
        protected virtual void OnRetreat()
        {
            // Unlike OnDestroyed, a retreat frees the cell and removes the object without playing
            // any effects and without calling MarkAsDestroyed.
            Cell.IsTaken = false;
            Destroy(this.gameObject);
        }

        /// <summary>
        /// Builds the list of units that one piece of equipment will affect. It filters candidates,
        /// lets the strategy pick a main target from those in range, lets an in-range selectUnit
        /// override that pick, and then widens the result by attack type. Splash targets come from
        /// a second list collected without the range check, so they can lie outside the equipment's
        /// own range. It returns an empty list when nothing is in range.
        /// </summary>
        public List<Unit> FindAttackList(List<Unit> Units, IAiStrategy strategy, EquipMent equipMent, Unit selectUnit = null)
        {
            List<Unit> attackList = new List<Unit>();
            List<Unit> attackableUnits1 = new List<Unit>();//用于直线攻击的目标
            List<Unit> attackableUnits2 = new List<Unit>();//用于AOE攻击的目标
            for (int i = 0; i < Units.Count; i++)
            {
                Unit unit = Units[i];
                // Dead units are skipped for every kind of equipment.
                if (unit.Hp <= 0)
                {
                    continue;
                }
                if ((equipMent.Equip.TypeTemplate.IsService() || equipMent.Equip.TypeTemplate.IsSelfsave()) && unit.Hp >= unit.MaxHp)
                //满血的单位不进入修理目标列表
                {
                    continue;
                }
                if (equipMent.Equip.TypeTemplate.IsSupply())
                {
                    // Supply gear ignores units that already have full ammo, and also units that
                    // carry supply equipment of their own.
                    if (unit.AmmoCount >= unit.Role.Ammo)  //满弹的单位不进入输送目标列表
                    {
                        continue;
                    }
                    bool isHaveSupply = false;
                    foreach (var kv in unit.Role.myEquipMents)
                    {
                        if (kv.Value.Equip.TypeTemplate.IsSupply())
                        {
                            isHaveSupply = true;
                            break;
                        }
                    }
                    if (isHaveSupply)              //自己也有输送装备则不需要进入目标列表
                    {
                        continue;
                    }
                }
                // The same candidate can land in both lists. The first list holds units inside the
                // equipment's range and decides whether there is any target at all; the second
                // list ignores range and only feeds the splash expansion.
                if (IsUnitAttackable(unit, equipMent))
                {
                    attackableUnits1.Add(unit);
                }
                if (IsUnitAttackable(unit, equipMent, true))
                {
                    attackableUnits2.Add(unit);
                }
            }
            if (attackableUnits1.Count != 0)
            {
                Unit unit = strategy.GetAttackTarget(this, attackableUnits1);
                // A selected unit replaces the strategy's pick only if it passes the ranged check;
                // otherwise the strategy's choice stands.
                if (selectUnit != null && IsUnitAttackable(selectUnit, equipMent))
                {
                    unit = selectUnit;
                }
                if (equipMent.Equip.GetAttackType() == AttackType.LineDirection)
                {
                    // For line attacks, every candidate further along the same hex axis from this
                    // unit through the chosen target is hit, at any distance.
                    attackList = GetSameDirectionUnit(attackableUnits2, unit);
                }
                else if (equipMent.Equip.GetAttackType() == AttackType.CircleAOE)
                {
                    attackList = GetAOEUnit(attackableUnits2, unit);
                }
                else if (equipMent.Equip.GetAttackType() == AttackType.LinePointAOE)
                {
                    attackList = GetAOEUnit(attackableUnits2, unit);
                }
                else
                {
                    // Any other attack type hits only the single chosen target.
                    attackList.Add(unit);
                }
            }
            return attackList;
        }

        /// <summary>
        /// Uses cube coordinates, where a straight hex line from the source keeps one coordinate
        /// unchanged. A component that is zero in the direction must also be zero for the
        /// candidate, and a negative dot product rejects candidates behind the source. For example,
        /// from (0,0,0) toward a target at (2,-2,0), a unit at (1,-1,0) is kept, while one at
        /// (-1,1,0) gives a dot product of -4 and is dropped.
        /// </summary>
        List<Unit> GetSameDirectionUnit(List<Unit> allUnits, Unit target)
        {
            List<Unit> units = new List<Unit>();
            Hexagon source = Cell as Hexagon;
            Hexagon targetHex = target.Cell as Hexagon;
            var directionVec = targetHex.CubeCoord - source.CubeCoord;
            foreach (var unit in allUnits)
            {
                var hex = unit.Cell as Hexagon;
                var tmpVec = hex.CubeCoord - source.CubeCoord;
                if (Math.Abs(directionVec.x) < float.Epsilon && Math.Abs(tmpVec.x) > float.Epsilon)
                    continue;
                if (Math.Abs(directionVec.y) < float.Epsilon && Math.Abs(tmpVec.y) > float.Epsilon)
                    continue;
                if (Math.Abs(directionVec.z) < float.Epsilon && Math.Abs(tmpVec.z) > float.Epsilon)
                    continue;
                if (directionVec.x * tmpVec.x + directionVec.y * tmpVec.y + directionVec.z * tmpVec.z < 0)
                    continue;
                units.Add(unit);
            }
            return units;
        }

        /// <summary>
        /// The splash radius is fixed at distance 0 to 1 around the target's cell. The target is
        /// always included, along with any unit on an adjacent cell.
        /// </summary>
        List<Unit> GetAOEUnit(List<Unit> allUnits, Unit target)
        {
            List<Unit> units = new List<Unit>();
            int rangeMin = 0;
            int rangeMax = 1;
            foreach (var unit in allUnits)
            {
                if (unit == target)
                {
                    units.Add(unit);
                    continue;
                }
                // Calls the target's own InCircleRange, so distance is measured from the target's
                // cell rather than from this unit.
                if (target.InCircleRange(unit.Cell, rangeMin, rangeMax))
                {
                    units.Add(unit);
                }
            }
            return units;
        }

        private int HashableInt(UnityEngine.Vector3 vector)
        {
            int x = Mathf.RoundToInt(vector.x);
            int y = Mathf.RoundToInt(vector.y);
            int z = Mathf.RoundToInt(vector.z);
            return x * 1000 + z + y * 1000000;
        }

        /// <summary>
        /// Switches to the selected state before raising the event, so listeners already see the
        /// new state.
        /// </summary>
        public virtual void OnUnitSelected()
        {
            SetState(new UnitStateMarkedAsSelected(this));
            //Invoke
            if (UnitSelected != null)
            {
                UnitSelected.Invoke(this, new System.EventArgs());
            }
        }

        public virtual void OnUnitDeselected()
        {
            SetState(new UnitStateMarkedAsFriendly(this));
            //Invoke
            if (UnitDeselected != null)
            {
                UnitDeselected.Invoke(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Only offensive equipment gets the hull checks: anti-submarine gear hits only submarines,
        /// other gear never hits submarines, and torpedoes never hit land units. Repair, supply and
        /// self-repair gear skip these checks. With ignoreRange set, passing the checks is enough.
        /// Circle types use a distance band between the equipment's minimum and maximum range;
        /// every other type uses the cell's line-range test with the maximum only.
        /// </summary>
        public virtual bool IsUnitAttackable(Unit other, EquipMent equipMent, bool ignoreRange = false)
        {
            if (!equipMent.Equip.TypeTemplate.IsService() && !equipMent.Equip.TypeTemplate.IsSupply() &&
                !equipMent.Equip.TypeTemplate.IsSelfsave())
            {
                if (!equipMent.Equip.TypeTemplate.IsAntiSub() && other.Role.IsSub)
                {
                    return false;
                }
                if (equipMent.Equip.TypeTemplate.IsAntiSub() && !other.Role.IsSub)
                {
                    return false;
                }
                if (other.Role.IsLand && equipMent.Equip.TypeTemplate.IsTorpedo())
                {
                    return false;
                }
            }
            if (ignoreRange)
            {
                return true;
            }
            if (equipMent.Equip.GetAttackType() == AttackType.Circle || equipMent.Equip.GetAttackType() == AttackType.CircleAOE)
            {
                if (InCircleRange(other.Cell, equipMent.GetEquipRangeMin(), equipMent.GetEquipRangeMax()))
                {
                    return true;
                }
            }
            else
            {
                if (this.Cell.IsInLineRange(other.Cell, equipMent.GetEquipRangeMax()))
                {
                    return true;
                }
            }
            return false;
        }

        private bool InCircleRange(Cell target, int rangeMin, int rangeMax)
        {
            if (this.Cell.GetDistance(target) <= rangeMax &&
                this.Cell.GetDistance(target) >= rangeMin)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A pure distance test from any given cell, with no equipment rules. It returns false when
        /// either argument is null, and can be used to ask whether a target would be reachable from
        /// a cell other than the current one.
        /// </summary>
        public virtual bool IsUnitAttackable(Unit other, Cell sourceCell, int maxRange)
        {
            if (sourceCell == null || other == null)
            {
                return false;
            }

            if (sourceCell.GetDistance(other.Cell) <= maxRange)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fires every attack-capable piece of equipment in turn, one target at a time. Repair,
        /// supply and self-repair gear search friendUnits; all other gear searches enemyUnits. Ammo
        /// is spent once per piece of equipment before any target is resolved. When container is
        /// given, the equipment's attack cells are highlighted for 200 ms first. The method must be
        /// run as a coroutine, and it yields until each DealDamage has cleared DealingDamage.
        /// </summary>
        public IEnumerator Attack(List<Unit> enemyUnits, List<Unit> friendUnits, MapCellContainer container = null, Unit selectEnemy = null)
        {
            IAiStrategy strategy = AiStrategyContext.getInstance().GetUnitByStrategyType(Role.AiType);
            int i = 0;
            foreach (var kv in Role.myEquipMents)
            {
                i++;
                EquipMent equipMent = kv.Value;
                // Equipment with MainType 2 is skipped while AmmoCount is above 1, and any
                // equipment that is not attack equipment is always skipped.
                if (!equipMent.Equip.EquipTemplate.IsAttackEquip()
                    || (equipMent.Equip.EquipTemplate.MainType == 2 && AmmoCount > 1))
                {
                    continue;
                }
                List<Unit> attackList = null;
                //找出所有攻击列表
                if (equipMent.Equip.TypeTemplate.IsService() || equipMent.Equip.TypeTemplate.IsSupply() || equipMent.Equip.TypeTemplate.IsSelfsave())
                {
                    attackList = FindAttackList(friendUnits, strategy, equipMent, null);
                }
                else
                {
                    attackList = FindAttackList(enemyUnits, strategy, equipMent, selectEnemy);
                }

                // With a chosen target, the search is repeated. isEnemy is true when the target
                // shares this unit's CommanderNumber; in that case the target is offered only to
                // the repair and supply search, and otherwise only to the offensive search.
                if (selectEnemy != null)
                {
                    //如果指定了目标，先根据目标阵营判断加入到友军还是敌军列表中，再从中找该目标
                    bool isEnemy = CommanderNumber == selectEnemy.CommanderNumber ? true : false;
                    attackList.Clear();
                    if (equipMent.Equip.TypeTemplate.IsService() || equipMent.Equip.TypeTemplate.IsSupply() || equipMent.Equip.TypeTemplate.IsSelfsave())
                    {
                        attackList = FindAttackList(friendUnits, strategy, equipMent, isEnemy ? selectEnemy : null);
                    }
                    else
                    {
                        attackList = FindAttackList(enemyUnits, strategy, equipMent, isEnemy ? null : selectEnemy);
                    }
                }
                if (attackList.Count == 0)
                {
                    LogUtils.DebugPrintf(string.Format("{0}未找到攻击目标", Role.Name), PrintfColor.Red);
                    continue;
                }
                HasAttacked = true;
                // Equipment with MainType 1 cannot fire at 0 ammo, and MainType 2 cannot be used
                // when HP is at or below its cost. Both checks run after HasAttacked is set.
                if (AmmoCount <= 0 && equipMent.Equip.EquipTemplate.MainType == 1)
                {
                    string msg = string.Format("{0}弹药不足，{1}无法攻击", Role.Name, equipMent.Equip.EquipTemplate.Name);
                    CombatGui.ShowConsole(msg);
                    continue;
                }
                if (Hp <= equipMent.GetEquipMentAmmoCost() && equipMent.Equip.EquipTemplate.MainType == 2)
                {
                    string msg = string.Format("{0}生命低于撞击消耗{1}，不能撞击", Role.Name, equipMent.GetEquipMentAmmoCost());
                    CombatGui.ShowConsole(msg);
                    continue;
                }

                //修理状态下会找到所有需要修理的目标，但只修理其中一个（和输送的逻辑相同）
                int needAmmo = attackList.FirstOrDefault().Role.Ammo - attackList.FirstOrDefault().AmmoCount;
                int maxsupplyAmmo = (int)(equipMent.Equip.Attack * equipMent.EquipNum * equipMent.Equip.Shots);
                int equipCostAmmo = 0;
                if (equipMent.Equip.TypeTemplate.IsSupply())
                {
                    // Supply costs only what the first target lacks, capped at the equipment's
                    // output. For example, Attack 10, EquipNum 2 and Shots 3 give 60; a target
                    // missing 25 ammo makes the cost 25.
                    equipCostAmmo = maxsupplyAmmo > needAmmo ? needAmmo : maxsupplyAmmo;
                }
                else
                {
                    equipCostAmmo = equipMent.GetEquipMentAmmoCost();
                }
                LogUtils.DebugPrintf(string.Format("一共消耗弹药量{0}", equipCostAmmo), PrintfColor.Red);

                // The ammo setter floors the result at 0, so a cost larger than the remaining ammo
                // empties it without going negative.
                AmmoCount -= equipCostAmmo;

                if (container != null)
                {
                    BattleHexagon hex = Cell as BattleHexagon;
                    List<Cell> attackableCells = container.GetAttackCells(hex, equipMent);
                    foreach (var cell in attackableCells)
                    {
                        cell.MarkAsAttackable(equipMent.Equip.RangeIcon);
                    }
                    // The highlight stays for 200 ms and is then removed before any shot is
                    // resolved.
                    yield return new WaitForMilliseconds(200);
                    foreach (var cell in attackableCells)
                    {
                        cell.UnMark();
                    }
                }
                var target = attackList.FirstOrDefault();
                // The fire effect and sound play once per piece of equipment, aimed at the first
                // target, no matter how many targets the list holds.
                if (target != null && transform != null)
                {
                    EffectManager.getInstance().PlayFireEffect(equipMent.Equip, transform, target.transform);
                    AudioManager.getInstance().PlayFireSound(equipMent.Equip);
                }
                foreach (var target1 in attackList)
                {
                    // With a chosen target and splash equipment, the extra targets skip the range
                    // check in DealDamage, and only the chosen target gets a hit effect.
                    bool canIgnoreRange = (equipMent.Equip.GetAttackType() == AttackType.CircleAOE
                        || equipMent.Equip.GetAttackType() == AttackType.LinePointAOE) && selectEnemy != null;
                    bool canPlayEffect = !canIgnoreRange || target1 == selectEnemy;
                    // DealDamage runs through CoroutineService rather than this MonoBehaviour's
                    // own StartCoroutine. If DealDamage exits early, DealingDamage never becomes
                    // true and the wait ends at once.
                    CoroutineService.getInstance().Start(
                        DealDamage(target1, equipMent, canIgnoreRange, !canPlayEffect));
                    //攻击某一个目标之后的逻辑
                    yield return new ConditionWaiter(() => { return DealingDamage == false; });
                }
                yield return new ConditionWaiter(() => { return DealingDamage == false; });
            }
        }
        //攻击动作伤害计算
        public virtual IEnumerator DealDamage(Unit other, EquipMent equipMent, bool ignoreRange = false, bool noPlayEffect = false)
        {
            if (IsMoving)
                yield break;
            if (ActionPoints == 0)
                yield break;
            if (other == null)
                yield break;
            if (!IsUnitAttackable(other, equipMent, ignoreRange))
                yield break;
            DealingDamage = true;
            MarkAsAttacking(other, equipMent);
            yield return new ConditionWaiter(() => { return IsAttacking == false; });

            // This raw output is the full repair or supply amount for support gear. Offensive gear
            // ignores it and uses calcDamage instead.
            int damage = (int)(equipMent.Equip.Attack * equipMent.EquipNum * equipMent.Equip.Shots);
            if (equipMent.Equip.TypeTemplate.IsService() || equipMent.Equip.TypeTemplate.IsSelfsave())                //修理类型装备攻击则修复目标生命值
            {
                // The amount shown is capped at the missing HP while the full amount is added, and
                // the Hp setter caps the result. For example, MaxHp 100, Hp 70 and an output of 50
                // show 30 and leave Hp at 100.
                int AbleRepairValue = other.MaxHp - other.Hp;
                int repairValue = damage > AbleRepairValue ? AbleRepairValue : damage;
                other.Hp += damage;
                // Repair clears the target's buffs before the debuff line below runs, so only this
                // equipment's debuff can remain after the repair.
                other.Role.BuffContainer.Clear();
                string msgDebufff = equipMent.Equip.TypeTemplate.Prefix;
                XUIMidMsg.QuickMsg(other.gameObject, msgDebufff + repairValue.ToString(), new object[] { });
                string msg = string.Format("{0}为{1}修复了{2}生命值", Role.Name, other.Role.Name, repairValue);
                CombatGui.ShowConsole(msg);
            }
            else if (equipMent.Equip.TypeTemplate.IsSupply()) //输送类型装备攻击则向目标添加弹药
            {
                // Supply works the same way: the displayed amount is capped at missing ammo, and
                // the AmmoCount setter caps what is stored.
                int AbleAmmoValue = other.Role.Ammo - other.Role.RemainderAmmo;
                int ammoValue = damage > AbleAmmoValue ? AbleAmmoValue : damage;
                other.AmmoCount += damage;
                string msgDebufff = equipMent.Equip.TypeTemplate.Prefix;
                XUIMidMsg.QuickMsg(other.gameObject, msgDebufff + ammoValue.ToString(), new object[] { });
                string msg = string.Format("{0}为{1}输送了{2}弹药", Role.Name, other.Role.Name, ammoValue);
                CombatGui.ShowConsole(msg);
            }
            else
            {
                int value = calcDamage(other, equipMent);
                // No hit effect is played when nothing hits or when splash suppression is on.
                // Defend still runs, so a miss text still appears.
                if (value > 0 && !noPlayEffect)
                {
                    EffectManager.getInstance().PlayHitEffect(equipMent.Equip, other);
                }
                other.Defend(this, equipMent, value);
            }

            other.Role.BuffContainer.AddBuff(equipMent.AddDebuffID());
            DealingDamage = false;
        }

        /// <summary>
        /// The base chance is the attacker's HitRate times the equipment's CV, set against the
        /// target's Dodge. For example, 80 × 1.0 against a Dodge of 20 gives 80 / 100 = 0.8. Air
        /// attacks then scale this chance further. Hits are drawn between 0 and the prop handler's
        /// shot count, then a per-hit value comes from the formula chosen by the equipment's
        /// Statement, and the result is hits × value. This method also writes the combat console
        /// text and, for Statement 6, applies self-damage.
        /// </summary>
        int calcDamage(Unit other, EquipMent equipMent)
        {
            Equip equip = equipMent.Equip;
            float localHitRate = this.HitRate * equipMent.Equip.CV;   //命中率
            float hitRate = localHitRate / (localHitRate + other.Dodge);    //命中率

            // The air-control ratio is capped at 1.1. For example, 150 against 0 gives 250 / 100 =
            // 2.5, which is cut to 1.1, and 50 against 50 gives 1.0.
            float actrlRate = Math.Min(1.1f, (Role.GetShipActrl() + 100.0f) / (other.Role.GetShipActrl() + 100.0f));//制空率，最大110%

            // A target AA rate of 30 leaves 0.7 of the chance.
            float atropRare = (1.0f - other.Role.GetAARate() / 100f); //突防率


            //最终命中率的计算
            if (equip.Airattack)
            {
                //制空系数
                float natropRatio = CommanderNumber == 0 ? Cell.parentContainer.MyActrlRatio : Cell.parentContainer.EnemyActrlRatio;
                hitRate = hitRate * actrlRate * atropRare * natropRatio;
            }

            //命中数计算
            int hitCount = 0;
            GaussianRandom gr = new GaussianRandom(null);
            int shotCount = (int)Role.PropHandler.GetShots(equipMent);
            // A zero shot count is handled before the random draw, so the draw is never called
            // with an empty range.
            if (shotCount == 0)
            {
                hitCount = 0;
            }
            else
            {
                hitCount = gr.getNumberInNormalDistribution(0, shotCount, hitRate);
                if (equipMent.Equip.Statement == 1 || equipMent.Equip.Statement == 2)
                {
                    // For Statement 1 and 2, the target's intercept value removes hits one for
                    // one, floored at 0. For example, 5 hits against an intercept of 2 leave 3.
                    hitCount = Math.Max(0, hitCount - other.Role.GetIntercept());
                }
                if (equip.Statement == 6)
                {
                    // Statement 6 counts at most one hit.
                    hitCount = Math.Min(1, hitCount);
                }
            }

            int singleValue = 0;
            DamageFormulaPara para = new DamageFormulaPara(
                    other.MaxHp,
                    other.Role.Bays,
                    equipMent.GetEquipDamage(),
                    other.DefendCount,
                    other.Role.GetAtrop(),
                    Role.MaxHp,
                    Role.Move);
            // The formula is looked up by name, so every Statement value in use needs a matching
            // "DamageFormula" entry followed by that number.
            singleValue = (int)FormulaD.Instance.InvokeFormula(string.Format("DamageFormula{0}", equipMent.Equip.Statement), para);
            //最终伤害值的计算
            int result = hitCount * singleValue;
            LogUtils.DebugPrintf(string.Format("共{0}发，局部制空系数{2}，突防系数{3}，最终命中{1}，命中{4}发，每发伤害{5}，共造成伤害{6}",
                shotCount, hitRate, actrlRate, atropRare, hitCount, singleValue, result), PrintfColor.Blue);

            if (equipMent.Equip.Statement == 6 && hitCount >= 1)
            {
                int loseAmmoValue = 0;
                // Integer arithmetic: a cost of 20 on a unit with MaxHp 150 gives 3000 / 100 = 30
                // HP lost. The Hp setter floors the result at 0, and a result of 0 destroys this
                // unit.
                loseAmmoValue = equipMent.GetEquipMentAmmoCost() * Role.MaxHp / 100;//损失为损失装备弹药消耗百分比
                XUIMidMsg.QuickMsg(this.gameObject, "损坏" + loseAmmoValue, new object[] { });
                string msg = string.Format("{0} 舍身撞击了 {1}！ 对其造成伤害{2}， 自身舰体进水并损失{3}生命",
                    Role.Name, other.Role.Name, singleValue, loseAmmoValue);
                CombatGui.ShowConsole(msg);
                Hp -= loseAmmoValue;
                if (Hp <= 0)
                {
                    TriggerDestory(this, loseAmmoValue);
                }
                Role.BuffContainer.AddBuff(100);//装甲破坏
            }
            if (equipMent.Equip.Statement == 1 || equipMent.Equip.Statement == 2 || equipMent.Equip.Statement == 3)
            {
                // The armor text compares the equipment's damage with the target's base Defend,
                // not with DefendCount.
                string isTroughArmor = equipMent.GetEquipDamage() > other.Role.Defend ? "并击穿" : "但未击穿";
                string msg = string.Format("{0} {1} 向 {2} 开火{3}发， 命中{4}发{5}， 每发伤害{6}",
                    Role.Name, equipMent.Equip.EquipTemplate.Name, other.Role.Name, shotCount, hitCount, isTroughArmor, singleValue);
                CombatGui.ShowConsole(msg);
            }
            if (equipMent.Equip.Statement == 4)
            {
                string msg = string.Format("{0} {1} 向 {2} 射击{3}发， 命中{4}发， 每发伤害{5}",
                    Role.Name, equipMent.Equip.EquipTemplate.Name, other.Role.Name, shotCount, hitCount, singleValue);
                CombatGui.ShowConsole(msg);
            }
            if (equipMent.Equip.Statement == 5)
            {
                string isTroughArmor = equipMent.GetEquipDamage() > other.Role.Defend ? "并击穿" : "但未击穿";
                string msg = string.Format("{0} {1} 向 {2} 发射{3}弹， 命中{4}弹{5}， 每弹伤害{6}",
                    Role.Name, equipMent.Equip.EquipTemplate.Name, other.Role.Name, shotCount, hitCount, isTroughArmor, singleValue);
                CombatGui.ShowConsole(msg);
            }
            if (equipMent.Equip.Statement == 6 && hitCount == 0)
            {
                string msg = string.Format("{0} 试图撞击 {1}，但未能成功！",
                    Role.Name, other.Role.Name);
                CombatGui.ShowConsole(msg);
            }

            if (equipMent.Equip.Statement == 7)
            {
                string msg = string.Format("{0} {1} 向 {2} 发动核打击！ 命中{3}发， 每发伤害{4}",
                    Role.Name, equipMent.Equip.EquipTemplate.Name, other.Role.Name, hitCount, singleValue);
                CombatGui.ShowConsole(msg);
            }
            if (equipMent.Equip.Statement == 8)
            {
                string msg = string.Format("{0} {1} 向 {2} 照射{3}次， 命中{4}次， 每次伤害{5}",
                    Role.Name, equipMent.Equip.EquipTemplate.Name, other.Role.Name, shotCount, hitCount, singleValue);
                CombatGui.ShowConsole(msg);
            }
            return result;
        }
        /// <summary>
        /// Marks the defender only when there is an attacker, so a null attacker is allowed. Damage
        /// 0 shows the miss text. The Hp setter floors HP at 0, and any result at or below 0 logs
        /// the kill and destroys the unit.
        /// </summary>
        public virtual void Defend(Unit other, EquipMent euiqMent, int damage)
        {
            if (other != null)
            {
                MarkAsDefending(other);
            }
            string msgDebufff = euiqMent.Equip.TypeTemplate.Prefix;
            string msg = damage == 0 ? "未命中" : msgDebufff + damage.ToString();
            XUIMidMsg.QuickMsg(this.gameObject, msg, new object[] { });
            Hp -= damage;
            if (Hp <= 0)
            {
                string name = other == null ? "支援技能" : other.role.Name;
                string msg1 = string.Format("{0} 摧毁了 {1} ！", name, Role.Name);
                CombatGui.ShowConsole(msg1);
                TriggerDestory(other, damage);
            }
        }

        /// <summary>
        /// UnitDestroyed is raised before OnDestroyed, so handlers still see the unit on its cell
        /// and with its object alive.
        /// </summary>
        public void TriggerDestory(Unit other, int damage)
        {
            if (UnitDestroyed != null)
            {
                UnitDestroyed(this, new AttackEventArgs(other, this, damage));
            }
            OnDestroyed();
        }

        /// <summary>
        /// Reports this unit as both attacker and victim, with its current HP as the damage, and
        /// then destroys it the same way as a kill.
        /// </summary>
        public virtual void Suicide()
        {
            if (UnitDestroyed != null)
            {
                UnitDestroyed(this, new AttackEventArgs(this, this, Hp));
            }
            OnDestroyed();
        }

        public virtual void Retreat()
        {
            if (UnitRetreated != null)
            {
                UnitRetreated(this, new EventArgs());
            }
            OnRetreat();
        }

        /// <summary>
        /// Returns without doing anything while an animation is running. When points are charged,
        /// the whole path cost is checked, and on success all movement points are spent, not only
        /// the path cost. ignoreMoveCost skips the check but still empties the points. The
        /// occupancy of both cells switches before any animation, so other code sees the unit at
        /// its destination at once. Path cost is summed over every cell in the list.
        /// </summary>
        public virtual void Move(Cell destinationCell, List<Cell> path, bool costMovePoint = true, bool immediately = false, bool ignoreMoveCost = false)
        {
            //在移动就返回
            if (IsMoving)
                return;
            if (costMovePoint && !ignoreMoveCost)//是否消耗移动点数（）
            {
                //检查路径中所有区域的总移动损失，并检查该单位是否有足够的移动点数移动
                int totalMovementCost = path.Sum(h => h.MovementCost);
                if (this.MovementPoints < totalMovementCost)
                {
                    return;
                }
                this.MovementPoints = 0;
            }
            if (ignoreMoveCost)
            {
                this.MovementPoints = 0;
            }

            // Points the model's up axis toward the destination, then zeroes the X and Y rotation
            // so only rotation around Z remains. It is skipped when the destination is the current
            // cell, which would give a zero-length vector.
            if (this.Cell.OffsetCoord != destinationCell.OffsetCoord && DataManager.getInstance().ClientSeting.UseModel())
            {
                //change unit's up
                Vector3 tmpForward = destinationCell.transform.position - Cell.transform.position;
                Vector3 newForward = tmpForward / tmpForward.magnitude;
                transform.up = newForward;
                transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z);
            }

            Cell oriCell = this.Cell;
            this.Cell.IsTaken = false;
            this.Cell = destinationCell;
            destinationCell.IsTaken = true;

            // Use a movement animation
            if (!immediately)
            {
                StartCoroutine(MovementAnimation(path, destinationCell, oriCell));
            }
            // Move to the cell immediately
            else
            {
                // An instant move keeps the unit's own Z and takes only X and Y from the cell.
                GameObjectD.MySetPosition(transform, new Vector3(Cell.transform.position.x, Cell.transform.position.y, transform.position.z));
                if (UnitMoved != null)
                {
                    UnitMoved(this, new MovementEventArgs(oriCell, destinationCell, path));
                }
                if (DataManager.getInstance().ClientSeting.UseModel() && Cell.OffsetCoord != destinationCell.OffsetCoord)
                {
                    //change unit's up
                    Vector3 tmpForward = destinationCell.transform.position - Cell.transform.position;
                    Vector3 newForward = tmpForward / tmpForward.magnitude;
                    transform.up = newForward;
                    transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z);
                }
            }

        }

        public void AddExp(int exp)
        {
            if (Role != null)
            {
                Role.AddExp(exp);
                XUIMidMsg.QuickMsg(this.gameObject, "经验+" + exp, new object[] { });
            }
        }

        /// <summary>
        /// Sets IsMoving, which blocks Move and DealDamage until the walk ends. The path list is
        /// reversed in place, so the caller's list changes and the same reversed list is sent with
        /// UnitMoved. Each step moves at MovementSpeed units per second on X and Y only, keeping Z,
        /// and waits one frame per step.
        /// </summary>
        protected virtual IEnumerator MovementAnimation(List<Cell> path, Cell destinationCell, Cell OriCell)
        {
            // Raise the flag
            this.IsMoving = true;
            // Play sound
            if (OriCell.OffsetCoord != destinationCell.OffsetCoord)
            {
                AudioManager.getInstance().PlayMoveSound(this);
            }
            //Make animation
            path.Reverse();
            foreach (Cell nextCell in path)
            {
                //change unit's up
                if (DataManager.getInstance().ClientSeting.UseModel() && nextCell.OffsetCoord != destinationCell.OffsetCoord)
                {
                    Vector3 tmpForward = Cell.transform.position - nextCell.transform.position;
                    Vector3 newForward = tmpForward / tmpForward.magnitude;
                    transform.up = newForward;
                    transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z);
                }

                // Vector3.MoveTowards never overshoots, so the position reaches each cell's X and
                // Y exactly and the loop ends.
                while (new Vector2(transform.position.x, transform.position.y) != new Vector2(nextCell.transform.position.x, nextCell.transform.position.y))
                {
                    Vector3 target = Vector3.MoveTowards(transform.position, new Vector3(nextCell.transform.position.x, nextCell.transform.position.y, transform.position.z), Time.deltaTime * MovementSpeed);
                    GameObjectD.MySetPosition(transform, target);
                    yield return 0;
                }
            }
            this.IsMoving = false;
            AudioManager.getInstance().StopMoveSound(this);
            if (UnitMoved != null)
            {
                UnitMoved(this, new MovementEventArgs(OriCell, destinationCell, path));
            }
        }

        //能否移动到格子 unit能移动到格子区域的判断
        public virtual bool IsCellMovableTo(Cell cell)
        {
            if (cell.IsTaken)
            {
                return false;
            }

            BattleHexagon openDome = cell as BattleHexagon;
            if (openDome == null)
            {
                return false;
            }

            switch (MoveType)
            {
                case MoveType.None:
                    return true;
                case MoveType.Land:
                    return openDome.GroundType == GroundType.Land;
                case MoveType.Sand:
                    return openDome.GroundType == GroundType.Sand;
                case MoveType.Water:
                    return openDome.GroundType == GroundType.DeepWater || openDome.GroundType == GroundType.ShallowWater;
                case MoveType.ShallowWater:
                    return openDome.GroundType == GroundType.ShallowWater || openDome.GroundType == GroundType.DeepWater;
                case MoveType.DeepWater:
                    return openDome.GroundType == GroundType.DeepWater;
                case MoveType.Amphibious:
                    return true;
                default:
                    return true;
            }
        }

        //单位能否从cell通过
        public virtual bool IsCellTraversable(Cell cell)
        {
            if (cell.IsTaken)
            {
                return false;
            }

            BattleHexagon openCell = cell as BattleHexagon;
            if (openCell == null)
            {
                return false;
            }

            switch (MoveType)
            {
                case MoveType.None:
                    return true;
                case MoveType.Land:
                    return openCell.GroundType == GroundType.Land;
                case MoveType.Sand:
                    return openCell.GroundType == GroundType.Sand;
                case MoveType.Water:
                    return openCell.GroundType == GroundType.DeepWater || openCell.GroundType == GroundType.ShallowWater;
                case MoveType.ShallowWater:
                    return openCell.GroundType == GroundType.ShallowWater || openCell.GroundType == GroundType.DeepWater;
                case MoveType.DeepWater:
                    return openCell.GroundType == GroundType.DeepWater;
                case MoveType.Amphibious:
                    return true;
                default:
                    return true;
            }
        }

        //是否是相同的单位，判断语句通过移动区域判断
        public virtual bool IsTheSameUnit(Unit unit)
        {
            return unit.Cell.OffsetCoord == this.Cell.OffsetCoord;
        }

        public List<Cell> GetAvailableDestinations(MapCellContainer container)
        {
            return FindAvailableCell(container, this.TotalMovementPoints);
        }

        /// <summary>
        /// The search radius is movement plus attack range. The cells counted for attack reach must
        /// still be traversable, so occupied cells are not included.
        /// </summary>
        public List<Cell> GetAvailableAttackCell(MapCellContainer container)
        {
            return FindAvailableCell(container, this.TotalMovementPoints + AttackRange);
        }

        //查找路径 寻找两个格子最短的路径
        public List<Cell> FindPath(List<Cell> cells, Cell destination)
        {
            return pathfinder.FindPath(GetGraphEdges(cells), this.Cell, destination);
        }

        /// <summary>
        /// A movePoint of 0 means the unit's full movement. Candidate cells come from a circle of
        /// that radius filtered by moveType, which defaults to Water rather than to this unit's own
        /// MoveType.
        /// </summary>
        public List<Cell> FindPath(Common.MapCellContainer map, Cell destination, int movePoint = 0, Common.MoveType moveType = Common.MoveType.Water)
        {
            if (movePoint == 0)
            {
                movePoint = this.TotalMovementPoints;
            }
            List<Cell> cells = map.GetCircleRangeCells(Cell, movePoint, moveType);
            return FindPath(cells, destination);
        }

        /// <summary>
        /// Writes costs into the container's shared cellCostDic and returns that same dictionary,
        /// so entries from earlier calls and other units remain. Every cell passed in needs an
        /// existing inner dictionary, or the indexer throws. Edges run only into traversable
        /// neighbours. They cost the neighbour's MovementCost when the source cell is traversable
        /// or is this unit's own cell, and MovementMaxCost otherwise.
        /// </summary>
        protected virtual Dictionary<Cell, Dictionary<Cell, int>> GetGraphEdges(List<Cell> cells)
        {
            var graph = this.Cell.parentContainer.cellCostDic;

            foreach (Cell cell in cells)
            {
                List<Cell> neighbours = cell.GetNeighbours(cells).FindAll(IsCellTraversable);
                foreach (Cell neighbour in neighbours)
                {
                    if (this.IsCellTraversable(cell) || cell.Equals(this.Cell))
                    {
                        graph[cell][neighbour] = neighbour.MovementCost;
                    }
                    else
                    {
                        graph[cell][neighbour] = neighbour.MovementMaxCost;
                    }
                }
            }
            return graph;
        }

        /// <summary>
        /// A breadth-first flood in which each ring adds traversable, not yet visited cells at
        /// distance 1 from the previous ring. The range counts steps, not movement costs. The
        /// returned list always starts with this unit's own cell. For example, a range of 2 returns
        /// the start cell, its free neighbours, and the free cells next to those neighbours.
        /// </summary>
        public List<Cell> FindAvailableCell(MapCellContainer container, int range)
        {
            List<Cell> visited = new List<Cell>();
            visited.Add(this.Cell);
            List<List<Cell>> fringes = new List<List<Cell>>();
            fringes.Add(new List<Cell> { this.Cell });
            for (int k = 1; k <= range; k++)
            {

                fringes.Add(new List<Cell>());

                foreach (Cell c in fringes[k - 1])
                {
                    List<Cell> newEdges = container.GetAllCircleRangeCells(c, 1);
                    foreach (Cell neighbour in newEdges)
                    {

                        // Blocked cells are never expanded, so the flood cannot pass through
                        // occupied or impassable cells.
                        if (!visited.Contains(neighbour) && IsCellTraversable(neighbour))
                        {
                            visited.Add(neighbour);
                            fringes[k].Add(neighbour);
                        }
                    }
                }
            }
            return visited;
        }
    }
}
