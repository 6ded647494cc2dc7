/*
 * Builds the battle map's cells as children of the CellGrid on the same object, from the map file
 * StreamingAssets/maps/<name>.txt, where <name> is MapName or else the Map of the grid's battle
 * stage. The map file is plain text:
 *   - lines starting with '#' and blank lines are skipped;
 *   - an optional first line names the offset layout (even_q, odd_q, even_r, odd_r; odd_q if absent);
 *   - then one line per row y = 0, 1, ..., with one token per column x = 0, 1, ..., separated by
 *     spaces or commas. A token is the cell's GroundType number (1 deep water, 2 shallow water,
 *     5 sand, 6 land), followed by 'p' for a start cell of the player's side (camp 0) or 'e' for one
 *     of the enemy's (camp 1); '.' leaves no cell there. On a chapter map, "@<event id>" after the
 *     number (before any 'p'/'e') puts that chapter event on the cell, as in "1@1002".
 * Start cells are listed per camp in reading order. Every cell costs 1 movement point to enter.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;

namespace ClientLogic
{
    public class HexagonalHexGridGenerator : MonoBehaviour
    {
        public string MapName;
        public Dictionary<int, List<Cell>> StartCells = new Dictionary<int, List<Cell>>();
        public Dictionary<int, Cell> EventCells = new Dictionary<int, Cell>();

        public List<Cell> GenerateGrid()
        {
            CellGrid cellGrid = GetComponent<CellGrid>();
            GameObject prefab = Resources.Load<GameObject>("Prefabs/Map/BattleHexagon");
            HexGridType layout = HexGridType.odd_q;
            List<Cell> cells = new List<Cell>();
            StartCells = new Dictionary<int, List<Cell>> { { 0, new List<Cell>() }, { 1, new List<Cell>() } };
            int y = 0;
            foreach (string line in ReadMap(cellGrid))
            {
                string text = line.Trim();
                if (text.Length == 0 || text.StartsWith("#"))
                {
                    continue;
                }
                if (y == 0 && cells.Count == 0 && Enum.IsDefined(typeof(HexGridType), text))
                {
                    layout = (HexGridType)Enum.Parse(typeof(HexGridType), text);
                    continue;
                }
                string[] tokens = text.Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                for (int x = 0; x < tokens.Length; x++)
                {
                    if (tokens[x] == ".")
                    {
                        continue;
                    }
                    GameObject obj = Instantiate(prefab, transform);
                    obj.name = "Hex_" + x + "_" + y;
                    BattleHexagon hex = obj.GetComponent<BattleHexagon>();
                    string[] parts = tokens[x].TrimEnd('p', 'e').Split('@');
                    hex.OffsetCoord = new Vector2(x, y);
                    hex.HexGridType = layout;
                    hex.GroundType = (GroundType)int.Parse(parts[0]);
                    hex.MovementCost = 1;
                    hex.IsTaken = false;
                    hex.parentContainer = cellGrid;
                    if (tokens[x].EndsWith("p") || tokens[x].EndsWith("e"))
                    {
                        StartCells[tokens[x].EndsWith("p") ? 0 : 1].Add(hex);
                    }
                    if (parts.Length > 1)
                    {
                        EventCells[int.Parse(parts[1])] = hex;
                    }
                    cells.Add(hex);
                }
                y++;
            }
            PlaceCells(cells, layout, cellGrid);
            return cells;
        }

        protected virtual string[] ReadMap(CellGrid cellGrid)
        {
            string mapName = string.IsNullOrEmpty(MapName) ? BattleStageD.Instance.GetBattleStageTemplate(cellGrid.MapId).Map : MapName;
            return LoadFileHelper.ReadAllText(Application.streamingAssetsPath + "/maps/" + mapName + ".txt").Split('\n');
        }

        // Lays the cells out edge to edge by their size, centred on the grid, and records the map's extent.
        private void PlaceCells(List<Cell> cells, HexGridType layout, CellGrid cellGrid)
        {
            if (cells.Count == 0)
            {
                return;
            }
            Vector3 size = cells[0].GetCellDimensions();
            bool columns = layout == HexGridType.even_q || layout == HexGridType.odd_q;
            int shifted = layout == HexGridType.odd_q || layout == HexGridType.odd_r ? 1 : 0;
            List<Vector3> positions = new List<Vector3>();
            foreach (Cell cell in cells)
            {
                int col = (int)cell.OffsetCoord.x;
                int row = (int)cell.OffsetCoord.y;
                positions.Add(columns
                    ? new Vector3(col * size.x * 0.75f, -(row + ((col & 1) == shifted ? 0.5f : 0f)) * size.y, 0)
                    : new Vector3((col + ((row & 1) == shifted ? 0.5f : 0f)) * size.x, -row * size.y * 0.75f, 0));
            }
            float minX = float.MaxValue, maxX = float.MinValue, minY = float.MaxValue, maxY = float.MinValue;
            foreach (Vector3 p in positions)
            {
                minX = Math.Min(minX, p.x);
                maxX = Math.Max(maxX, p.x);
                minY = Math.Min(minY, p.y);
                maxY = Math.Max(maxY, p.y);
            }
            Vector3 centre = new Vector3((minX + maxX) / 2, (minY + maxY) / 2, 0);
            for (int i = 0; i < cells.Count; i++)
            {
                cells[i].transform.localPosition = positions[i] - centre;
            }
            cellGrid.MapWith = maxX - minX + size.x;
            cellGrid.MapHeight = maxY - minY + size.y;
        }
    }
}
