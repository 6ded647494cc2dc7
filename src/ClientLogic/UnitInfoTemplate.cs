/*
 * Fills the battle panel for the selected unit: SetUnit writes its role name, type name and level,
 * and shows hit points, ammunition and movement points as current/max pairs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// 战斗中选中单位的信息面板
    /// </summary>
    public class UnitInfoTemplate : MonoBehaviour
    {
        public Text Name;
        public Text TypeName;
        public Text Level;
        public Text Hp;
        public Text Ammo;
        public Text Move;

        public void SetUnit(Unit unit)
        {
            // Needs a unit with a Role; a null unit or Role throws here, before any text changes.
            Name.text = unit.Role.Name;
            TypeName.text = unit.Role.TypeName;
            Level.text = string.Format("Lv.{0}", unit.Level);
            // For example, Hp 35 and MaxHp 50 show as "35/50".
            Hp.text = string.Format("{0}/{1}", unit.Hp, unit.MaxHp);
            Ammo.text = string.Format("{0}/{1}", unit.Role.RemainderAmmo, unit.Role.Ammo);
            Move.text = string.Format("{0}/{1}", unit.MovementPoints, unit.TotalMovementPoints);
        }
    }
}
