/*
 * Plays one turn for a computer side. Play hands control to a coroutine that waits until the UI
 * allows movement, then handles each of the side's units in turn: timid units first retreat, every
 * unit tries an attack, and units other than timid and Tarrison ones then move toward a chosen
 * target and attack again. Move picks the destination, GetFarestCell scores retreat cells, and
 * TakeBox adds supply boxes from the cells the AI moves into to the grid's total. A static GameEnd
 * flag, set by Stop and cleared by Play, lets the running turn exit early. The turn is ended on
 * the grid once all units are handled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common;
using UnityEngine;
namespace ClientLogic
{
    public class NaiveAiCommander : Commander
    {
        private CellGrid cellGrid;
        System.Random rnd = new System.Random();
        Coroutine playCoroutine;
        /// <summary>
        /// This flag is static, so Stop on any instance ends the turn loop of every instance. It is
        /// only checked after the second highlight delay and at the start of Move.
        /// </summary>
        static bool GameEnd;

        /// <summary>
        /// Only commander number 0 collects boxes.
        /// </summary>
        bool takeBox;

        public NaiveAiCommander(int commanderNumber)
        {
            CommanderNumber = commanderNumber;
            GameEnd = false;
            takeBox = commanderNumber == 0;
        }

        public override void Play(CellGrid cellGrid)
        {
            GameEnd = false;
            cellGrid.GameStage = new GameStageAiTurn(cellGrid);
            this.cellGrid = cellGrid;
            // The coroutine handle is kept so that Stop can cancel the turn.
            playCoroutine=Singleton<CoroutineService>.getInstance().Start(Play());
        }
        public override void Stop()
        {
            GameEnd = true;
            if(playCoroutine!=null)
            {
                Singleton<CoroutineService>.getInstance().Stop(playCoroutine);
            }
        }
        IEnumerator Play()
        {

            yield return new ConditionWaiter(() => Global.MainMeManager.MainPlayer.CanMoveByUI());

            // The side's units are captured once here. Everything not in this list counts as an
            // enemy for the whole turn.
            List<Unit> myUnits = cellGrid.Units.FindAll(u => u.CommanderNumber.Equals(CommanderNumber)).ToList();
            // Units with the most traversable neighbouring cells act first. For example, a unit
            // with 4 open neighbours goes before one with 2.
            myUnits = myUnits.OrderByDescending(u => u.Cell.GetNeighbours(cellGrid.moveTypeCells[u.MoveType]).FindAll(u.IsCellTraversable).Count).ToList();
            foreach (Unit unit in myUnits)
            {

                // A unit with no action points left is skipped entirely: it neither moves nor
                // attacks.
                if (unit.ActionPoints == 0)
                {
                    continue;
                }

                List<Cell> allCells = cellGrid.moveTypeCells[unit.MoveType];
                List<Unit> enemyUnits = cellGrid.Units.Except(myUnits).ToList();

                List<Cell> pathsInRange = unit.GetAvailableDestinations(cellGrid.MapCellContainer);


                //胆小鬼找个远一点的地方躲起来
                if (unit.Role.AiType == AiStrategyType.Timid && pathsInRange.Count > 0)
                {
                    // Reachable cells are highlighted for half a second and then cleared before
                    // the retreat move.
                    foreach (Cell c in pathsInRange)
                    {
                        c.MarkAsReachable();
                    }
                    yield return new WaitForMilliseconds(500);
                    foreach (Cell c in pathsInRange)
                    {
                        c.UnMark();
                    }

                    // The retreat goes to the cell with the largest summed distance to all
                    // enemies. The path must have a positive cost within the unit's movement
                    // points, so a zero-cost path causes no move.
                    Cell targetPos = GetFarestCell(enemyUnits, pathsInRange);
                    if (targetPos != null)
                    {
                        var path = unit.FindPath(allCells, targetPos);
                        var pathCost = path.Sum(h => h.MovementCost);
                        if (pathCost > 0 && pathCost <= unit.MovementPoints)
                        {

                            TakeBox(targetPos);
                            unit.Move(targetPos, path);
                            // Waits frame by frame until the move animation ends, so the attack
                            // below starts from the new cell.
                            while (unit.IsMoving)
                            {
                                yield return null;
                            }

                        }
                    }

                }



                //先攻一把试试
                Coroutine cor = Singleton<CoroutineService>.getInstance().Start(unit.Attack(enemyUnits, myUnits, cellGrid.MapCellContainer));
                // Attack runs as its own coroutine. The turn waits until it has finished before
                // checking HasAttacked.
                yield return new ConditionWaiter(() => cor.Finished);

                if (unit.HasAttacked)
                {
                    continue;
                }

                //如果不动的话就不管了

                if (unit.Role.AiType == AiStrategyType.Timid)
                {
                    continue;
                }
                else if (unit.Role.AiType == AiStrategyType.Tarrison)
                {
                    continue;
                }



                // These are the destinations computed before the first attack. They are
                // highlighted again, then cleared once the half-second pause is over.
                foreach (Cell c in pathsInRange)
                {
                    c.MarkAsReachable();
                }
                yield return new WaitForMilliseconds(500);
                if (GameEnd)
                {
                    yield break;
                }
                foreach (Cell c in pathsInRange)
                {
                    c.UnMark();
                }
                Coroutine moveCor = Singleton<CoroutineService>.getInstance().Start(Move(unit, enemyUnits, myUnits, allCells));
                // Waits for both the move and the UI before the second attack, so the unit attacks
                // from its new cell.
                yield return new ConditionWaiter(() => moveCor.Finished && Global.MainMeManager.MainPlayer.CanMoveByUI());

                //移动完在打一次
                cor = Singleton<CoroutineService>.getInstance().Start(unit.Attack(enemyUnits, myUnits, cellGrid.MapCellContainer));
                yield return new ConditionWaiter(() => cor.Finished && Global.MainMeManager.MainPlayer.CanMoveByUI());



            }

            // Runs once every unit has been handled. An early exit through GameEnd skips it.
            cellGrid.EndTurn(cellGrid.CurrentPlayerNumber);
        }

        /// <summary>
        /// The candidate cells are those the unit can move to and from which the target chosen by
        /// the unit's strategy is attackable. Candidates farther than the unit's movement points
        /// are set aside. If none are within that distance but some are beyond it, one distant cell
        /// is picked at random; its path usually costs too much, so the fallback walk below moves
        /// along it. If there are no candidates at all, the affordable cell nearest the target is
        /// used instead.
        /// </summary>
        IEnumerator Move(Unit unit, List<Unit> enemyUnits, List<Unit> myUnits, List<Cell> allCells)
        {
            if (GameEnd)
            {
                yield break;
            }
            List<Cell> potentialDestinations = new List<Cell>();


            IAiStrategy ai = Singleton<AiStrategyContext>.getInstance().GetUnitByStrategyType(unit.Role.AiType);
            Unit target = ai.GetMoveTarget(unit, enemyUnits, myUnits);


            potentialDestinations.AddRange(allCells.FindAll(c => unit.IsCellMovableTo(c) && unit.IsUnitAttackable(target, c, unit.Role.GetAttackRange())));

            // GetDistance is only a first filter. For example, with 4 movement points a cell at
            // distance 6 is set aside, while a cell at distance 3 can still fail the path-cost
            // check below.
            var notInRange = potentialDestinations.FindAll(c => c.GetDistance(unit.Cell) > unit.MovementPoints);
            potentialDestinations = potentialDestinations.Except(notInRange).ToList();
            if (potentialDestinations.Count == 0 && notInRange.Count != 0)
            {
                potentialDestinations.Add(notInRange.ElementAt(rnd.Next(0,notInRange.Count)));

            }
            else if (potentialDestinations.Count == 0 && notInRange.Count == 0)
            {
                potentialDestinations.AddRange(allCells.FindAll(c => unit.IsCellMovableTo(c) && !(c.GetDistance(unit.Cell) > unit.MovementPoints)));
                Cell nearestCell = null;
                foreach (var cel in potentialDestinations)
                {
                    var path = unit.FindPath(allCells, cel);
                    if (path == null)
                    {
                        continue;
                    }
                    if (path.Sum(h => h.MovementCost) <= unit.MovementPoints)
                    {
                        if (nearestCell == null)
                        {
                            nearestCell = cel;
                        }
                        else
                        {
                            // Among cells whose path cost fits the movement points, the one
                            // closest to the target wins. On a tie, the first one found is kept.
                            if (target.Cell.GetDistance(cel) < target.Cell.GetDistance(nearestCell))
                            {
                                nearestCell = cel;
                            }

                        }
                    }
                }
                potentialDestinations.Clear();
                if (nearestCell != null)
                {
                    potentialDestinations.Add(nearestCell);
                }

 
            }
            // Shuffling makes the AI pick a random cell among equally valid ones.
            potentialDestinations = potentialDestinations.OrderBy(h => rnd.Next()).ToList();

            List<Cell> shortestPath = null;
            foreach (var potentialDestination in potentialDestinations)
            {
                var path = unit.FindPath(allCells, potentialDestination);
                // Tracks the cheapest path with a positive cost across the candidates, so the
                // fallback walk has a route even when no candidate is affordable.
                if (shortestPath == null && path.Sum(h => h.MovementCost) > 0
                    || shortestPath != null && path.Sum(h => h.MovementCost) < shortestPath.Sum(h => h.MovementCost) && path.Sum(h => h.MovementCost) > 0)
                {
                    shortestPath = path;
                }

                var pathCost = path.Sum(h => h.MovementCost);
                if (pathCost > 0 && pathCost <= unit.MovementPoints)
                {
                    TakeBox(potentialDestination);
                    unit.Move(potentialDestination, path);
                    while (unit.IsMoving)
                    {
                        yield return null;
                    }

                    // Clearing the path after a successful move stops the fallback walk from
                    // moving the unit a second time.
                    shortestPath = null;
                    break;
                }
                yield return null;

            }
            //无可攻击的位置时  走路
            if (shortestPath != null)
            {
                // Walks toward the unaffordable destination. It takes the cells on the cheapest
                // path that are currently reachable, farthest from the unit first, and moves to
                // the first one whose path cost fits.
                foreach (var potentialDestination in shortestPath.Intersect(unit.GetAvailableDestinations(cellGrid.MapCellContainer)).OrderByDescending(h => h.GetDistance(unit.Cell)))
                {
                    var path = unit.FindPath(allCells, potentialDestination);
                    var pathCost = path.Sum(h => h.MovementCost);
                    if (pathCost > 0 && pathCost <= unit.MovementPoints)
                    {
                        TakeBox(potentialDestination);
                        unit.Move(potentialDestination, path);
                        while (unit.IsMoving)
                        {
                            yield return null;
                        }
                        break;
                    }
                    yield return null;
                }
            }


        }

        /// <summary>
        /// Scores each cell by the sum of its distances to all enemies. Because the comparison is
        /// &gt;=, ties go to the later cell, and with no enemies every score is 0, so the last cell
        /// is returned. An empty cell list returns null.
        /// </summary>
        Cell GetFarestCell(List<Unit> enemyUnits, List<Cell> potentialDestinations)
        {
            int max = 0;
            Cell farestCell = null;
            foreach (var cell in potentialDestinations)
            {
                int sum = 0;
                foreach(var unit in enemyUnits)
                {
                    sum += cell.GetDistance(unit.Cell);   
                }
                if (sum>=max)
                {
                    farestCell = cell;
                    max = sum;
                }


            }
            return farestCell;
        }

        void TakeBox(Cell cell)
        {
            if (!takeBox)
            {
                return;
            }
            // The cell's box count is added to the grid total and the cell's boxes are consumed
            // even when the count is 0.
            var boxNum = cell.GetBoxNum();
            if (boxNum > 0)
            {
                LogUtils.DebugPrintf("捡到箱子数量" + boxNum, PrintfColor.Blue);
            }
            cellGrid.BoxNum += boxNum;
            cell.CostBox();
        }

    }
}
