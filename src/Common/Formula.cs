/*
 * Holds game rules that are looked up by name: achievement checks, repair and supply costs,
 * property scaling, damage formulas, passive-effect trigger conditions and tutorial dialog
 * scripts. The static constructor registers every public method of Formula under its name, and
 * Invoke runs a method found by that string through reflection. Most rules read shared combat
 * state from CombatInfoManager and the main player from Global.MainMeManager. Repair and supply
 * follow the same three-step pattern: compute the amount, check affordability over a list of
 * roles, then spend the resource and apply the amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ClientLogic;
using Common;
using Common.MyLinq;

namespace Common
{
    public static class Formula
    {
        /// <summary>
        /// 描述
        /// </summary>
        private class FormulaDescAttribute : Attribute
        {
            public string Desc;
            public FormulaDescAttribute(string desc)
            {
                this.Desc = desc;
            }
        }

        /// <summary>
        /// Maps a method name to its MethodInfo. It is filled once by the static constructor and
        /// read by IsFormula and Invoke.
        /// </summary>
        private static Dictionary<string, MethodInfo> formulaToMethodMap = new Dictionary<string, MethodInfo>();
        static Formula()
        {
            MethodInfo[] methodInfos = typeof(Formula).GetMethods();
            foreach (MethodInfo methodInfo in methodInfos)
            {
                System.Console.WriteLine("载入公式：" + methodInfo.Name);
                // Add throws on a duplicate key, so public method names here must stay unique or
                // the type initializer fails.
                formulaToMethodMap.Add(methodInfo.Name, methodInfo);
            }
        }

        /// <summary>
        /// The achievement is granted only on a won combat that lasted no more rounds than the
        /// first Value entry.
        /// </summary>
        public static void ACHIEVEMENT_limit_round(AchievementTemplate template)
        {
            if (!Singleton<CombatInfoManager>.getInstance().CurCombat.WinTheGame)
            {
                return;
            }
            if (Singleton<CombatInfoManager>.getInstance().CurCombat.RoundNum > template.Value.First())
            {
                return;
            }
            Global.MainMeManager.MainPlayer.addCompletedAchievement(template.ID);
               
        }

        public static void ACHIEVEMENT_limit_sink(AchievementTemplate template)
        {
            // No win check here: the achievement needs the round count to be within Value[0] and
            // an enemy sunk for the type in Value[1].
            if (Singleton<CombatInfoManager>.getInstance().CurCombat.RoundNum > template.Value[0])
            {
                return;
            }

            int limitType = template.Value[1];
            bool isCompleted = false;
            if (Singleton<CombatInfoManager>.getInstance().EnemyIsSink(limitType))
            {
                isCompleted = true;
            }

            if(isCompleted) Global.MainMeManager.MainPlayer.addCompletedAchievement(template.ID);
        }

        public static void ACHIEVEMENT_ship_appoint(AchievementTemplate template)
        {
            if (!Singleton<CombatInfoManager>.getInstance().CurCombat.WinTheGame)
            {
                return;
            }
            var shipId = template.Value[0];
            // Similar lists the ships that count for this achievement. When it is empty, a new
            // one-element list is built, so the template's own list stays unchanged.
            List<int> shipList = RoleDataD.Instance.GetRoleTemplate(shipId).Similar;
            if (shipList.Count == 0)
            {
                shipList = new List<int>();
                shipList.Add(shipId);
            }
            bool isCompleted = false;
            foreach (var tempid in shipList)
            {
                if (Singleton<CombatInfoManager>.getInstance().MyShipIsAlive(tempid))
                {
                    isCompleted = true;
                    break;
                }
            }

            if (isCompleted) Global.MainMeManager.MainPlayer.addCompletedAchievement(template.ID);
        }

        public static void ACHIEVEMENT_ship_count(AchievementTemplate template)
        {
            if (!Singleton<CombatInfoManager>.getInstance().CurCombat.WinTheGame)
            {
                return;
            }
            // The achievement is granted on a win when the number of units that entered combat is
            // at most Value[0].
            if (Singleton<CombatInfoManager>.getInstance().EnterCombatUnitNum > template.Value[0])
            {
                return;
            }
            Global.MainMeManager.MainPlayer.addCompletedAchievement(template.ID);
        }

        public static bool IsFormula(string formula)
        {
            return formulaToMethodMap.ContainsKey(formula);
        }
        public static object Invoke(string formula, params object[] objs)
        {
            // Returns null when the name is unknown, when the method throws (the error is logged)
            // and when the method returns void.
            if (!formulaToMethodMap.ContainsKey(formula))
            {
                LogUtils.Error("unknow formula:" + formula);
                return null;
            }
            try
            {
                MethodInfo methodInfo = formulaToMethodMap[formula];
                object result = methodInfo.Invoke(null, objs);
                return result;
            }
            catch (Exception ex)
            {
                LogUtils.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// The body is empty, but calling any static member makes the static constructor run, so
        /// this guarantees the method map is filled.
        /// </summary>
        public static void Init()
        {
        }
        #region 资源、属性

        #region Repair/维修
        /// <summary>
        /// 获取单位维修所需要的资源 返回：0 即不需要修复
        /// 20170220 规则调整为单位HP等于总数，维修量固定为1.
        /// </summary>
        /// <returns></returns>
        public static int GET_ROLE_REPAIR_AMOUNT(ClientLogic.Role role)
        {
            // Repair spends property type 5, one unit per missing HP.
            int repairTypeId = 5;
            int repairFormula = 1;
            int myHp = role.Hp;
            int maxHp = role.MaxHp;
            //20180327 已满血，返回时特殊处理
            if (myHp == maxHp)
            {
                return 0;
            }
            // For example, with MaxHp 100 and Hp 70 the role needs 30. If the player holds 20, the
            // amount is capped to 20. With 0 held, the method returns 0, which callers read as
            // nothing to do.
            int repairNumber = repairFormula * (maxHp - myHp);
            int playerResource = role.myPlayer.GetPropertyAmount(repairTypeId);
            if (playerResource < repairNumber)
            {
                repairNumber = playerResource;
            }
            if (playerResource == 0)
            {
                return 0;
            }
            return repairNumber;
        }

        public static bool CAN_REPAIR(List<ClientLogic.Role> list)
        {
            int repairTypeId = 5;
            int repairFormula = 1;
            int repairNumber = 0;
            // Sums the missing HP over all roles and compares it with the main player's stock, not
            // each role's own player. An empty list needs 0.
            foreach (var role in list)
            {
                int myHp = role.Hp;
                int maxHp = role.MaxHp;
                int singleRepairNum = repairFormula * (maxHp - myHp);
                repairNumber += singleRepairNum;
            }
            return Global.MainMeManager.MainPlayer.GetPropertyAmount(repairTypeId) >= repairNumber;
        }

        /// <summary>
        /// 维修单位：消耗资源恢复HP
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public static void ROLE_REPAIR(ClientLogic.Role role)
        {
            // The amount is already capped to what the player holds, so CostItem never asks for
            // more than the stock read just before.
            int repairNum = GET_ROLE_REPAIR_AMOUNT(role);
            if (repairNum == 0)
            {
                return;
            }
            int repairTypeId = 5;
            int repairFormula = 1;
            role.myPlayer.CostItem(repairTypeId, repairNum, ItemCostSource.REPAIR);
            role.Hp += repairNum * repairFormula;
        }
        #endregion

        #region Supply/补充
        /// <summary>
        /// 获取单位补充所需要的资源 返回：0 即不需要补充
        /// 20170220 规则调整为单位ammo，补充量固定为1.
        /// </summary>
        /// <returns></returns>
        public static int GET_ROLE_SUPPLY_AMOUNT(ClientLogic.Role role)
        {
            // Supply spends property type 4, one unit per missing ammo, and uses the same capping
            // as repair.
            int repairTypeId = 4;
            int repairFormula = 1;
            int myAmmo = role.RemainderAmmo;
            int maxAmmo = role.Ammo;
            //20180327 弹药已满时的特殊处理
            if (myAmmo == maxAmmo)
            {
                return 0;
            }
            int repairNumber = repairFormula * (maxAmmo - myAmmo);
            int playerResource = role.myPlayer.GetPropertyAmount(repairTypeId);
            if (playerResource < repairNumber)
            {
                repairNumber = playerResource;
            }
            if (playerResource == 0)
            {
                return 0;
            }
            return repairNumber;
        }

        public static bool CAN_SUPPLY(List<Role> list)
        {
            int repairTypeId = 4;
            int repairFormula = 1;
            int repairNumber = 0;
            // Same summing as CAN_REPAIR, applied to the ammo gap, and checked against the main
            // player.
            foreach (var role in list)
            {
                int myAmmo = role.RemainderAmmo;
                int maxAmmo = role.Ammo;
                int singleRepairNum = repairFormula * (maxAmmo - myAmmo);
                repairNumber += singleRepairNum;
            }
            return Global.MainMeManager.MainPlayer.GetPropertyAmount(repairTypeId) >= repairNumber;
        }

        public static void ROLE_SUPPLY(ClientLogic.Role role)
        {
            int repairNum = GET_ROLE_SUPPLY_AMOUNT(role);
            if (repairNum == 0)
            {
                return;
            }
            int repairTypeId = 4;
            int repairFormula = 1;
            role.myPlayer.CostItem(repairTypeId, repairNum, ItemCostSource.SUPPLY);
            role.RemainderAmmo += repairNum * repairFormula;
        }
        #endregion

        /// <summary>
        /// 获取属性刷新
        /// </summary>
        /// <param name="role"></param>
        public static void AfterRefreshProps(ClientLogic.Role role)
        {
        }

        public static int CalcPropValue(PropTemplate template, int level = 1)
        {
            // Level is capped at MaxLevel. For example, Leader 10, Tolerance 5, level 4 and
            // MaxLevel 3 give 10 + 5*2 = 20.
            level = Math.Min(level, template.MaxLevel);
            return template.Leader + template.Tolerance * (level - 1);
        }
        #endregion
        #region 昵称

        public static int ChangeNameCost()
        {
            return 2500;
        }

        public static bool CanChangeName(ClientLogic.Role myRole)
        {
            // The myRole argument is not used; only the main player's money is compared with the
            // fixed cost.
            return (Global.MainMeManager.MainPlayer.GetPropertyAmount(Const.MONEY_CLASS_ID) >= ChangeNameCost());
        }
        #endregion

        #region 战斗系统

        public static int DamageFormula1(DamageFormulaPara para)
        {
            //航母炸弹机
            int basicDamage = para.Attack - para.Defend;
            if (basicDamage < 0) basicDamage = 0;
            // Damage is max(basic², Attack/5), capped at TotalHitPoints/Bays rounded up. For
            // example, Attack 12 and Defend 8 give basic 4, so 16. With TotalHitPoints 50 and Bays
            // 4, the cap is ceil(12.5) = 13, so the result is 13.
            int realDamage = Math.Min((int)Math.Ceiling(para.TotalHitPoints / (double)para.Bays),
                Math.Max(basicDamage * basicDamage, para.Attack / 5));
            return realDamage;
        }

        public static int DamageFormula2(DamageFormulaPara para)
        {
            //航母鱼雷机
            int basicDamage = para.Attack - para.Defend;
            if (basicDamage < 0) basicDamage = 0;
            // Same as DamageFormula1, but the per-bay cap is doubled.
            int realDamage = Math.Min((int)Math.Ceiling(para.TotalHitPoints / (double)para.Bays * 2d),
                Math.Max(basicDamage * basicDamage, para.Attack / 5));
            return realDamage;
        }

        public static int DamageFormula3(DamageFormulaPara para)
        {
            //航母高空投弹机
            int basicDamage = para.Attack - para.Defend;
            if (basicDamage < 0) basicDamage = 0;
            // Same as DamageFormula1, but the per-bay cap is eight times larger.
            int realDamage = Math.Min((int)Math.Ceiling(para.TotalHitPoints / (double)para.Bays * 8d),
                Math.Max(basicDamage * basicDamage, para.Attack / 5));
            return realDamage;
        }

        public static int DamageFormula4(DamageFormulaPara para)
        {
            //烟雾敌方固定
            float rate = (100f - Math.Min(90f, para.Atrop)) / 100f;
            int realDamage = (int)Math.Ceiling((double)para.Attack * para.Bays * rate);
            return realDamage;
        }

        public static int DamageFormula5(DamageFormulaPara para)
        {
            //烟雾敌方循环
            int basicDamage = para.Attack - para.Defend;
            if (basicDamage < 0) basicDamage = 0;

            // Atrop is not capped here, so values above 100 make the rate negative.
            float rate = (100f - para.Atrop) / 100f;
            // The cap is four times TotalHitPoints scaled by the rate and divided by Bays. The
            // floor is the same max(basic², Attack/5) as in the earlier formulas.
            int realDamage = Math.Min((int)Math.Ceiling(para.TotalHitPoints * 4d * rate / para.Bays),
                Math.Max(basicDamage * basicDamage, para.Attack / 5));
            return realDamage;
        }

        public static int DamageFormula6(DamageFormulaPara para)
        {
            //潜艇攻击力offset
            int realDamage = (int)Math.Ceiling((double)para.MyHp * para.MySpeed / para.Attack);
            return realDamage;
        }

        public static int DamageFormula7(DamageFormulaPara para)
        {
            //神炮：攻击的平方
            int realDamage = para.Attack * para.Attack;
            return realDamage;
        }

        public static int DamageFormula8(DamageFormulaPara para)
        {
            //追风组合技   攻击力 = 攻击的平方 / 对方的防御力
            int realDamage = (para.Attack * para.Attack) / Math.Max(1, para.Defend);
            return realDamage;
        }
        #endregion 战斗系统

        #region 装备公式

        public static int PropCalc_Level(int level, EquipMent equipMent, PropTemplate propTemplate)
        {
            level = Math.Min(level, propTemplate.MaxLevel);
            return propTemplate.Leader + propTemplate.Tolerance * (level - 1);
        }
        public static int PropCalc_AliveFriendNum(int level, EquipMent equipMent, PropTemplate propTemplate)
        {
            // The alive-friend count is reduced by one before it scales Tolerance. At level 1 the
            // scaled term is zero, so the result is only Leader.
            int aliveFriendNum = Singleton<CombatInfoManager>.getInstance().GetAliveFriendUnitCount(equipMent.Owner) - 1;
            level = Math.Min(level, propTemplate.MaxLevel);
            // For example, Leader 5, Tolerance 2, level 3 and four friends alive give 5 + 3*2*2 =
            // 17.
            return propTemplate.Leader + aliveFriendNum * propTemplate.Tolerance * (level - 1);
        }
        public static int PropCalc_DeadFriendNum(int level, EquipMent equipMent, PropTemplate propTemplate)
        {
            int deadFriendNum = Singleton<CombatInfoManager>.getInstance().GetDeadFriendUnitCount(equipMent.Owner);
            level = Math.Min(level, propTemplate.MaxLevel);
            // Same scaling, with the dead-friend count used as is.
            return propTemplate.Leader + deadFriendNum * propTemplate.Tolerance * (level - 1);
        }
        public static int PropCalc_EnemyExceedFriend(int level, EquipMent equipMent, PropTemplate propTemplate)
        {
            int enemyExceedFriend = Singleton<CombatInfoManager>.getInstance().GetEnemyExceedFriendCount(equipMent.Owner);
            level = Math.Min(level, propTemplate.MaxLevel);
            return propTemplate.Leader + enemyExceedFriend * propTemplate.Tolerance * (level - 1);
        }
        public static int PropCalc_AliveEnemyNum(int level, EquipMent equipMent, PropTemplate propTemplate)
        {
            // Same minus-one adjustment as the alive-friend count.
            int aliveEnemyNum = Singleton<CombatInfoManager>.getInstance().GetAliveEnemyUnitCount(equipMent.Owner) - 1;
            level = Math.Min(level, propTemplate.MaxLevel);
            return propTemplate.Leader + aliveEnemyNum * propTemplate.Tolerance * (level - 1);
        }
        #endregion

        #region 装备被动技能触发公式
        public static bool PropTrigger_Normal(PropTemplate propTemplate, EquipMent equipMent, Role target, Role source)
        {
            if (!CanApplyPropByRelation(propTemplate.Target, target, source))
                return false;
            return true;
        }

        public static bool PropTrigger_SelfDead(PropTemplate propTemplate, EquipMent equipMent, Role target, Role source)
        {
            // Fires only once the source role's HP has dropped to zero or below; after that the
            // relation check still applies.
            if (source.Hp > 0)
                return false;
            if (!CanApplyPropByRelation(propTemplate.Target, target, source))
                return false;
            return true;
        }

        public static bool PropTrigger_Shot(PropTemplate propTemplate, EquipMent equipMent, Role target, Role source)
        {
            // Only properties keyed as Shots can fire through this trigger.
            if (propTemplate.Key != PropKey.Shots)
                return false;
            if (!CanApplyPropByRelation(propTemplate.Target, target, source))
                return false;
            return true;
        }

        public static bool PropTrigger_BatteryShot(PropTemplate propTemplate, EquipMent equipMent, Role target, Role source)
        {
            if (!CanApplyPropByRelation(propTemplate.Target, target, source))
                return false;
            // The four shot triggers below are identical: a relation check followed by equipment
            // type 61.
            if (equipMent.GetEquipMentType() != 61)
                return false;
            return true;
        }

        public static bool PropTrigger_TurretsShot(PropTemplate propTemplate, EquipMent equipMent, Role target, Role source)
        {
            if (!CanApplyPropByRelation(propTemplate.Target, target, source))
                return false;
            if (equipMent.GetEquipMentType() != 61)
                return false;
            return true;
        }

        public static bool PropTrigger_WallpieceShot(PropTemplate propTemplate, EquipMent equipMent, Role target, Role source)
        {
            if (!CanApplyPropByRelation(propTemplate.Target, target, source))
                return false;
            if (equipMent.GetEquipMentType() != 61)
                return false;
            return true;
        }

        public static bool PropTrigger_TorpedoShot(PropTemplate propTemplate, EquipMent equipMent, Role target, Role source)
        {
            if (!CanApplyPropByRelation(propTemplate.Target, target, source))
                return false;
            if (equipMent.GetEquipMentType() != 61)
                return false;
            return true;
        }

        public static bool PropTrigger_Fearless(PropTemplate propTemplate, EquipMent equipMent, Role target, Role source)
        {
            if (!CanApplyPropByRelation(propTemplate.Target, target, source))
                return false;
            // Fearless applies only to a target that is currently overawed.
            if (!target.PropHandler.IsOverawed()) //没有进攻威慑则直接跳过去
                return false;
            return true;
        }

        public static bool PropTrigger_AttackOverawe(PropTemplate propTemplate, EquipMent equipMent, Role target, Role source)
        {
            if (!CanApplyPropByRelation(propTemplate.Target, target, source))
                return false;
            // A target with the fearless property is never overawed. Otherwise the check compares
            // the target's attack with the source's attack.
            if (target.PropHandler.HasFearlessProp()) //自带无惧套装只和角色有关
                return false;
            return target.GetAttack() < source.GetAttack();
        }

        public static bool PropTrigger_DefendOverawe(PropTemplate propTemplate, EquipMent equipMent, Role target, Role source)
        {
            if (!CanApplyPropByRelation(propTemplate.Target, target, source))
                return false;
            if (target.PropHandler.HasFearlessProp()) //自带无惧套装只和角色有关
                return false;
            // The target is overawed when the source's defence is strictly higher.
            return target.Defend < source.Defend;
        }

        public static bool PropTrigger_HpOverawe(PropTemplate propTemplate, EquipMent equipMent, Role target, Role source)
        {
            if (!CanApplyPropByRelation(propTemplate.Target, target, source))
                return false;
            if (target.PropHandler.HasFearlessProp()) //自带无惧套装只和角色有关
                return false;
            return target.MaxHp < source.MaxHp;
        }
        public static bool PropTrigger_MoveOverawe(PropTemplate propTemplate, EquipMent equipMent, Role target, Role source)
        {
            if (!CanApplyPropByRelation(propTemplate.Target, target, source))
                return false;
            if (target.PropHandler.HasFearlessProp()) //自带无惧套装只和角色有关
                return false;
            return target.Move < source.Move;
        }

        public static bool PropTrigger_AddAttackBattery(PropTemplate propTemplate, EquipMent equipMent, Role target, Role source)
        {
            if (!CanApplyPropByRelation(propTemplate.Target, target, source))
                return false;
            if (equipMent.GetEquipMentType() != 61)
                return false;
            // AttackTime must equal 1, so the trigger fires only on the first attack.
            if (equipMent.AttackTime != 1) //每发炮弹生效一次
                return false;
            return true;
        }

        public static bool PropTrigger_BatteryAddAttackShot(PropTemplate propTemplate, EquipMent equipMent, Role target, Role source)
        {
            if (!CanApplyPropByRelation(propTemplate.Target, target, source))
                return false;
            if (equipMent.GetEquipMentType() != 61)
                return false;
            // Fires only when AttackRound equals 2.
            if (equipMent.AttackRound != 2) //降低偶尔装弹情况下，非开炮最后一轮效果触发
                return false;
            return true;
        }

        public static bool CanApplyPropByRelation(ApplyTarget applyTarget, Role target, Role source)
        {
            if (applyTarget == ApplyTarget.BothSide)
            {
                return true;
            }
            else if (applyTarget == ApplyTarget.Self)
            {
                // Self compares references, so it matches only when target and source are the same
                // Role object.
                if (target == source)
                    return true;
            }
            else if (applyTarget == ApplyTarget.Friend)
            {
                if (Singleton<CombatInfoManager>.getInstance().IsFriend(target, source))
                    return true;
            }
            else if (applyTarget == ApplyTarget.Enemy)
            {
                if (Singleton<CombatInfoManager>.getInstance().IsEnemy(target, source))
                    return true;
            }
            else
            {
                // Any ApplyTarget value other than the four handled ones is never allowed.
                return false;
            }
            return false;
        }
        #endregion

        public static void Script_101(ClientLogic.Role role)
        {
            LogUtils.Info("这是测试：  ");
        }

        public static void Script_102(int selectId, DialogTemplate dialogTemplate)
        {
            LogUtils.Info("对话处理：  ");
        }

        public static void Script_103(int selectId, DialogTemplate dialogTemplate)
        {
            ClientLogic.EquipChange.myInstance.GuideEquip();
        }

        public static void Script_104(int selectId, DialogTemplate dialogTemplate)
        {
            ClientLogic.MyRoleInfo.myInstance.GuideRepair();
        }

        public static void Script_105(int selectId, DialogTemplate dialogTemplate)
        {
            Guide.ShowGuide("RouteGuide01", null, null, true);
        }

        public static void Script_106(int selectId, DialogTemplate dialogTemplate)
        {
            Guide.ShowGuide("RouteGuide02", null, null, true);
        }

        public static void Script_107(int selectId, DialogTemplate dialogTemplate)
        {
            // The second argument receives the callback that marks RouteGuide03 completed.
            Guide.ShowGuide("RouteGuide03", () =>
           {
               GuideD.Instance.CompletedGuide("RouteGuide03");
           }, null, true);
        }

        public static string Format_List_Int(string Desc, List<int> Args,float Rate=1f)
        {
            int length = Args.Count;
            var final=string.Empty;
            // Each value is divided by Rate as float before it is formatted. For example, Desc
            // "Gain {0}%", Args [150] and Rate 10 give "Gain 15%". Desc needs one placeholder per
            // argument it refers to.
            var list=Args.MyLinqSelect<int, object>(p => { return string.Format("{0}",p/Rate); });
            final = string.Format(Desc, list.ToArray());

            return final;
 
        }

        public static void Script_100101(int selectId, DialogTemplate dialogTemplate)
        {
            LogUtils.Info("对话处理：  100101");
            Guide.ShowGuide("OperateGuide01", null, null, true);
        }
        public static void Script_100120(int selectId, DialogTemplate dialogTemplate)
        {
            LogUtils.Info("对话处理：  100120");
            // Each guide's third-argument callback opens the next guide. The chain ends by showing
            // dialog 100124, which has a Script_100124 method of the same number here.
            Guide.ShowGuide("OperateGuide04",null,  ()=> {
                Guide.ShowGuide("OperateGuide05", null, () => {
                    Guide.ShowGuide("OperateGuide06", null,()=> {
                        NotifyDialogManager.ShowDialog(100124, true);
                    }, true);
                }, true);
            }, true);
        }
        public static void Script_100124(int selectId, DialogTemplate dialogTemplate)
        {
            LogUtils.Info("对话处理：  100124");
            // Same nested chaining. After OperateGuide09, an empty message box is shown before
            // OperateGuide10 opens, and the chain ends by completing OperateGuide10.
            Guide.ShowGuide("OperateGuide07", null, ()=> {
                Guide.ShowGuide("OperateGuide08", null, ()=> {
                    Guide.ShowGuide("OperateGuide09",null, ()=> {
                        MessageBoxS.ShowMsg(string.Empty, null, null);
                        Guide.ShowGuide("OperateGuide10",null, ()=> {
                            GuideD.Instance.CompletedGuide("OperateGuide10");
                        },true);
                    },true);
                }, true);
            },true);
        }
        public static void Script_100130(int selectId, DialogTemplate dialogTemplate)
        {
            Guide.ShowGuide("OperateGuide11",null, ()=> {
                // Leads into dialog 100132, whose number matches Script_100132.
                NotifyDialogManager.ShowDialog(100132, true);
            },true);
        }
        public static void Script_100132(int selectId, DialogTemplate dialogTemplate)
        {
            Guide.ShowGuide("OperateGuide12", null, ()=> {
                Guide.ShowGuide("OperateGuide13", null, ()=> {
                    Guide.ShowGuide("OperateGuide14",null, ()=> {
                        // Leads into dialog 100140, whose number matches Script_100140.
                        NotifyDialogManager.ShowDialog(100140, true);
                    },true);
                },true);
            },true);
        }

        public static void Script_100140(int selectId, DialogTemplate dialogTemplate)
        {
            Guide.ShowGuide("OperateGuide15",null, ()=> {
                Guide.ShowGuide("OperateGuide16", null, ()=> {
                    Guide.ShowGuide("OperateGuide17", null, ()=> {
                        // The guide is marked completed before the next dialog, 100150, is shown.
                        GuideD.Instance.CompletedGuide("OperateGuide17");
                        NotifyDialogManager.ShowDialog(100150, true);
                    },true);
                },true);
            },true);
        }
    }


    /// <summary>
    /// Bundles every input the damage formulas take. Each formula reads only the fields it needs,
    /// so unused fields can be left at 0.
    /// </summary>
    public struct DamageFormulaPara
    {
        public DamageFormulaPara(int totalHitPoints, int bays, int attack, int defend, int atrop, int myhp, int myspeed)
        {
            this.TotalHitPoints = totalHitPoints;
            this.Bays = bays;
            this.Attack = attack;
            this.Defend = defend;
            this.Atrop = atrop;
            this.MyHp = myhp;
            this.MySpeed = myspeed;
        }
        public int TotalHitPoints;
        public int Bays;
        public int Attack;
        public int Defend;
        public int Atrop;
        public int MyHp;
        public int MySpeed;
    }
}
