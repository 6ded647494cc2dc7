/*
 * Computes combat figures for one role from props defined by skills and buffs. Each query scans
 * every role that CombatInfoManager returns for myRole, looks up the prop templates of each of
 * their skills, and keeps the props whose key matches and whose trigger script accepts the
 * equipment, myRole and the source role. It then either reports the first such hit or sums the
 * calculated values. Buffs contribute only from myRole's own container. Every call recomputes from
 * scratch, and nothing is cached between queries.
 */
using ClientLogic;

namespace Common
{
    public class PropHandler : MySerializable
    {
        public Role myRole;

        public PropHandler(Role myRole)
        {
            this.myRole = myRole;
        }

        public override SerializeType SerializeType => SerializeType.PropHandler;

        /// <summary>
        /// Flat adds are applied before the percentage multipliers, and the prop percentage and the
        /// role bonus multiply each other rather than adding. Example: Shots 2, EquipNum 3, add 1,
        /// mul 50 and bonus 20 give (6 + 1) × 1.5 × 1.2 = 12.6.
        /// </summary>
        public float GetShots(EquipMent equipMent)
        {
            var addNum = GetAddPropValue(PropKey.Shots, equipMent);
            var mulNum = GetMulPropValue(PropKey.Shots, equipMent);
            // Only BonusType 1, 2 or 3 selects a role bonus. Any other value leaves the bonus at
            // zero, so that factor is 1.
            var bonus = 0;
            if (equipMent.Equip.BonusType == 1)
            {
                bonus = myRole.BonusCannon;
            }

            if (equipMent.Equip.BonusType == 2)
            {
                bonus = myRole.BonusFish;
            }

            if (equipMent.Equip.BonusType == 3)
            {
                bonus = myRole.BonusCarrier;
            }

            return (equipMent.Equip.Shots * equipMent.EquipNum + addNum) * (1 + mulNum / 100f) * (1 + bonus / 100f);
        }

        public float GetPropAddNum(PropKey key)
        {
            return GetAddPropValue(key, null);
        }

        /// <summary>
        /// Converts the summed percentage to a fraction, so a total of 25 returns 0.25.
        /// GetPropAddNum returns the raw sum instead.
        /// </summary>
        public float GetPropMulNum(PropKey key)
        {
            return GetMulPropValue(key, null) / 100f;
        }

        /// <summary>
        /// The role-wide checks pass a null equipment to the trigger scripts.
        /// </summary>
        public bool IsOverawed()
        {
            return IsPropTrigger(PropKey.Overawe, null);
        }

        public bool HasFearlessProp()
        {
            return IsPropTrigger(PropKey.FearLess, null);
        }

        public bool CanAddAttack(EquipMent equipMent)
        {
            return IsPropTrigger(PropKey.AddAttack, equipMent);
        }

        public bool CanAddAttackRound()
        {
            return IsPropTrigger(PropKey.AddAttackRound, null);
        }

        /// <summary>
        /// Returns true at the first matching prop whose trigger passes, without checking
        /// ApplyType. Skills with no template are skipped, and if no role yields a hit the result
        /// is false.
        /// </summary>
        private bool IsPropTrigger(PropKey key, EquipMent _equipMent)
        {
            var allRole = Singleton<CombatInfoManager>.getInstance().GetAllRole(myRole);
            foreach (var role in allRole)
            {
                foreach (var kv in role.SkillsDic)
                {
                    var skill = SkillD.Instance.GetSkillertyTemplate(kv.Key);
                    if (skill == null)
                        continue;
                    foreach (var propKey in skill.PropList)
                    {
                        var template = PropD.Instance.GetPropertyTemplate(propKey);
                        if (template.Key != key)
                            continue;

                        if (!(bool) FormulaD.Instance.InvokePropTrigger(template.TriggerScript,
                                template, _equipMent, myRole, role))
                            continue;
                        return true;
                    }
                }
            }

            return false;
        }

        private int GetAddPropValue(PropKey propKey, EquipMent equipMent)
        {
            return GetPropValueByType(propKey, equipMent, PropApplyType.Add);
        }

        private int GetMulPropValue(PropKey propKey, EquipMent equipMent)
        {
            return GetPropValueByType(propKey, equipMent, PropApplyType.Mul);
        }

        /// <summary>
        /// Skill props pass the skill entry's dictionary value into the calc script, while buff
        /// props pass a fixed 1. Each contribution is cast to int before it is added, so fractional
        /// results are truncated prop by prop.
        /// </summary>
        private int GetPropValueByType(PropKey propKey, EquipMent equipMent, PropApplyType propApplyType)
        {
            var allRole = Singleton<CombatInfoManager>.getInstance().GetAllRole(myRole);
            var sum = 0;
            foreach (var role in allRole)
            {
                foreach (var kv in role.SkillsDic)
                {
                    var skill = SkillD.Instance.GetSkillertyTemplate(kv.Key);
                    if (skill == null)
                        continue;
                    foreach (var propId in skill.PropList)
                    {
                        var template = PropD.Instance.GetPropertyTemplate(propId);
                        if (template.Key != propKey)
                            continue;

                        // The trigger script runs before the ApplyType filter, so it is invoked
                        // even for props of the other apply type.
                        if (!(bool) FormulaD.Instance.InvokePropTrigger(template.TriggerScript,
                                template, equipMent, myRole, role))
                            continue;
                        if (propApplyType != template.ApplyType)
                            continue;
                        sum += (int) FormulaD.Instance.InvokePropCalc(template.ApplyScript,
                            kv.Value, equipMent, template);
                    }
                }
            }

            // Buffs are read only from myRole, and the trigger receives myRole as both owner and
            // source.
            foreach (var buff in myRole.BuffContainer.Container)
            {
                foreach (var template in buff.PropTemplates)
                {
                    if (template.Key != propKey)
                        continue;

                    if (!(bool) FormulaD.Instance.InvokePropTrigger(template.TriggerScript,
                            template, equipMent, myRole, myRole))
                        continue;
                    if (propApplyType != template.ApplyType)
                        continue;
                    sum += (int) FormulaD.Instance.InvokePropCalc(template.ApplyScript,
                        1, equipMent, template);
                }
            }

            return sum;
        }
    }
}
