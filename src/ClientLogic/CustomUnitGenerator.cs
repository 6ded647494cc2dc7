/*
 * Puts the battle's ships on the map of the CellGrid on the same object. The player's side (camp 0)
 * is the player's living ships of the chosen fleet, then the stage's Player roles; the enemy (camp 1)
 * is the stage's Enemy roles at the stage's Level. Each side takes the start cells its map marks, in
 * order; ships beyond them go to the free cell nearest the side's last start cell.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using UnityEngine;

namespace ClientLogic
{
    public class CustomUnitGenerator : MonoBehaviour, IUnitGenerator
    {
        public int MapId { get; set; }

        // Next MapOrder per camp.
        private Dictionary<int, int> unitOrders = new Dictionary<int, int>();

        public List<Unit> SpawnUnits(List<Cell> cells, ref int enterCombatNum)
        {
            BattleStageTemplate stage = BattleStageD.Instance.GetBattleStageTemplate(MapId);
            Dictionary<int, List<Cell>> startCells = GetComponent<CellGrid>().hexagonalHexGridGenerator.StartCells;
            List<Role> playerRoles = Global.MainMeManager.MainPlayer.GetEnterCombatRoles().FindAll(r => r.Hp > 0);
            enterCombatNum = playerRoles.Count;
            List<Role> stageRoles = stage.Player.Select(id => NewRole(id, stage.Level)).ToList();
            List<Unit> units = new List<Unit>();
            units.AddRange(SpawnSide(cells, startCells[0], 0, playerRoles.Concat(stageRoles).ToList(), stage.CoursePlayer));
            units.AddRange(SpawnSide(cells, startCells[1], 1, stage.Enemy.Select(id => NewRole(id, stage.Level)).ToList(), stage.CourseEnemy));
            return units;
        }

        public Unit CreatNewUnits(Cell cell, int camp, int unitId)
        {
            return CreateUnit(cell, camp, NewRole(unitId, BattleStageD.Instance.GetBattleStageTemplate(MapId).Level));
        }

        private List<Unit> SpawnSide(List<Cell> cells, List<Cell> startCells, int camp, List<Role> roles, int course)
        {
            List<Unit> units = new List<Unit>();
            if (roles.Count > 0 && startCells.Count == 0)
            {
                LogUtils.Error("地图没有阵营{0}的出发格子", camp);
                return units;
            }
            for (int i = 0; i < roles.Count; i++)
            {
                // Past the start cells a ship asks for the last one; FindCell gives the free cell nearest a taken one.
                Vector2 coord = startCells[Mathf.Min(i, startCells.Count - 1)].OffsetCoord;
                Cell cell = Cell.FindCell(cells, (int)coord.x, (int)coord.y);
                if (cell == null)
                {
                    continue;
                }
                Unit unit = CreateUnit(cell, camp, roles[i]);
                if (Singleton<DataManager>.getInstance().ClientSeting.UseModel())
                {
                    unit.transform.eulerAngles = new Vector3(0, 0, course);
                }
                units.Add(unit);
            }
            return units;
        }

        private Role NewRole(int roleId, int level)
        {
            return Singleton<CombatInfoManager>.getInstance().GenerateRole(true, new RoleCreateInfo(roleId.ToString(), level, 0));
        }

        // One action a turn; Initialize takes ActionPoints as the per-turn total.
        private Unit CreateUnit(Cell cell, int camp, Role role)
        {
            int order;
            unitOrders.TryGetValue(camp, out order);
            unitOrders[camp] = order + 1;
            GameObject obj = Instantiate(Resources.Load<GameObject>("Prefabs/Map/UnitPrefab"), transform.parent);
            obj.name = "UnitPrefab_" + camp + "_" + order;
            Unit unit = obj.GetComponent<Unit>();
            unit.Role = role;
            unit.CommanderNumber = camp;
            unit.MapOrder = order;
            unit.ActionPoints = 1;
            unit.Cell = cell;
            cell.IsTaken = true;
            GameObjectD.MySetPosition(obj.transform, cell.transform.position);
            unit.Initialize();
            return unit;
        }
    }
}
