/*
 * Loads a stage-specific script class by reflection and forwards battle notifications to it. The
 * dispatcher reads the stage template for the grid's map and builds a subclass name from its
 * Script value. It then calls Init on that listener, and every notification (unit loss, round
 * start, unit count change, before game end) makes the listener run its pending events. The
 * listener's events are its public methods whose names start with "Event"; each returns bool and
 * is dropped after it first returns true. The remaining members give those methods read access to
 * battle state and actions that change units, flags, dialogs and the battle's end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Reflection;
using Common;

namespace ClientLogic
{
    public class CombatEventDispatcher
    {
        /// <summary>
        /// Stays null when the stage has no template or no matching script class; every trigger
        /// then does nothing.
        /// </summary>
        private CombatEventListener listener;

        public CombatEventDispatcher(CellGrid cellGrid)
        {
            var battleStage = BattleStageD.Instance.GetBattleStageTemplate(cellGrid.MapId);
            if (battleStage == null)
            {
                return;
            }

            var listenerClass = "ScriptCombat_" + battleStage.Script;
            var interfaceClassName = typeof(CombatEventListener).FullName;
            // Only the class part of the full name is swapped, so a script class must sit in this
            // namespace and in the executing assembly. Assembly.CreateInstance returns null when
            // no such type exists.
            var curCloassName = interfaceClassName.Replace("CombatEventListener", listenerClass);
            listener = (CombatEventListener) Assembly.GetExecutingAssembly().CreateInstance(curCloassName);
            if (listener != null)
            {
                // Init must run before any trigger, because it fills the event list that
                // TriggerEvent walks.
                listener.Init(cellGrid);
            }
        }

        public void OnUnitDestory(AttackEventArgs args)
        {
            TriggerEvent();
        }

        public void OnRoundBegin(int roundNum, int commanderNum)
        {
            // The round banner is shown before script events run for the new round.
            RoundChangeGui.ShowRoundChange(roundNum, commanderNum);

            TriggerEvent();
        }

        public void OnUnitCountChange(int unitNum, int commanderNum)
        {
            TriggerEvent();
        }

        public void TriggerBeforeGameEnd()
        {
            TriggerEvent();
        }

        private void TriggerEvent()
        {
            if (listener != null)
            {
                listener.TriggerEvent();
            }
        }
    }

    public class CombatEventListener
    {
        /// <summary>
        /// One generator shared by all listener instances, used only by RandomEvent.
        /// </summary>
        public static System.Random RandomGen = new System.Random();

        public CellGrid CellGrid;

        /// <summary>
        /// Events that have not yet returned true; entries are removed for good once they do.
        /// </summary>
        protected List<MethodInfo> AllEvent;
        /// <summary>
        /// Events running at this moment. An action inside an event can cause another trigger, and
        /// this list keeps that nested trigger from re-entering the same method.
        /// </summary>
        protected List<MethodInfo> InvokingEvent;

        public CombatEventListener()
        {

        }

        #region 事件触发器

        public void Init(CellGrid cellGrid)
        {
            CellGrid = cellGrid;
            AllEvent = new List<MethodInfo>();
            InvokingEvent = new List<MethodInfo>();
            // GetMethods returns public methods, inherited ones included. Event methods are later
            // invoked with no arguments, so they must take no parameters and return bool.
            var methods = this.GetType().GetMethods();
            foreach (var method in methods)
            {
                Console.WriteLine("载入事件：" + method.Name);
                if (method.Name.StartsWith("Event"))
                {
                    AllEvent.Add(method);
                }
            }
        }

        public void TriggerEvent()
        {
            if (AllEvent.Count <= 0)
            {
                return;
            }

            // The loop runs backwards so that removing the current entry does not shift entries
            // still to be visited.
            for (int i = AllEvent.Count - 1; i >= 0; i--)
            {
                try
                {
                    // A nested trigger during Invoke may have removed entries, which can leave i
                    // past the end; such indices are skipped.
                    if (AllEvent.Count <= i && i >= 0)
                    {
                        continue;
                    }
                    var method = AllEvent[i];
                    if (InvokingEvent.Contains(method))
                    {
                        continue;
                    }
                    InvokingEvent.Add(method);
                    object result;
                    try
                    {
                        result = method.Invoke(this, null);
                    }
                    finally
                    {
                        InvokingEvent.Remove(method);
                    }
                    // True means the event is finished and is removed. False keeps it, so it is
                    // checked again on the next trigger.
                    if ((bool) result)
                    {
                        AllEvent.Remove(method);
                    }
                }
                catch (Exception e)
                {
                    LogUtils.Error(e);
                }
            }
        }

        /// <summary>
        /// Matches by role id against units the grid has recorded as destroyed, so it stays true
        /// for the rest of the battle.
        /// </summary>
        public bool UnitDestory(int unitId)
        {
            foreach (Unit unit in CellGrid.DestoryUnits)
            {
                if (unit.Role.Id == unitId)
                {
                    return true;
                }
            }

            return false;
        }

        public int MyRoundNum
        {
            get { return CellGrid.RoundNum; }
        }

        public int EnemyRoundNum
        {
            get
            {
                // Example: with RoundNum 3 this returns 3 when CurrentPlayerNumber is above 0, and
                // 2 when it is 0.
                var alive = CellGrid.CurrentPlayerNumber > 0 ? 0 : 1;
                return CellGrid.RoundNum + -1 * alive;
            }
        }

        public int MyUnitNum
        {
            // Commander number 0 is counted as the player's side and 1 as the enemy's.
            get { return CellGrid.Units.FindAll(u => u.CommanderNumber == 0).Count; }
        }

        public int EnemyUnitNum
        {
            get { return CellGrid.Units.FindAll(u => u.CommanderNumber == 1).Count; }
        }

        public bool RandomEvent(int percent)
        {
            // Next(100) yields 0 to 99, so a percent of 30 succeeds on 30 of 100 values. Zero or
            // less never succeeds, and 100 or more always does.
            return RandomGen.Next(100) < percent;
        }

        public bool ExitFlag(int flagId)
        {
            // Flags are scoped to the main player's current chapter, the same scope that AddFlag
            // and RemoveFlag use.
            return Global.MainMeManager.MainPlayer.ExitCombatFlag(Global.MainMeManager.MainPlayer.MainChapter, flagId);
        }

        public void ShowStory(int storyId)
        {
            NotifyStory.ShowStory(storyId);
        }

        public void ShowDialog(int dialogId)
        {
            var dialogGui = GuiManager.Instance.Open(NotifyDialogManager.GuiName) as NotifyDialogManager;
            dialogGui.SetDialog(dialogId, true);
        }

        public void Summon(int camp, int x, int y, int unitId, int course = 0)
        {
            try
            {
                // Failures are logged rather than rethrown, so a failed summon does not abort the
                // event that called it.
                CellGrid.Summon(camp, x, y, unitId, course);
            }
            catch (Exception e)
            {
                LogUtils.Error(e);
            }
        }

        public void MoveTo(int camp, int unitId, int x, int y)
        {
            // If no cell has these coordinates, nothing moves.
            var targetCell = Cell.FindCell(CellGrid.Cells, x, y);
            if (targetCell == null)
            {
                return;
            }

            var targetUnits = FindTargetUnit(camp, unitId);
            foreach (var unit in targetUnits)
            {
                var path = unit.FindPath(CellGrid.Cells, targetCell);
                unit.Move(targetCell, path, false, false, true);
                // Movement and action points are zeroed after the scripted move, so moved units
                // cannot act again this turn.
                unit.MovementPoints = 0;
                unit.ActionPoints = 0;
            }
        }

        public void Retreat(int camp, int unitId = -1)
        {
            var targetUnits = FindTargetUnit(camp, unitId);
            foreach (var unit in targetUnits)
            {
                unit.Retreat();
            }
        }

        public void Suicide(int camp, int unitId = -1)
        {
            var targetUnits = FindTargetUnit(camp, unitId);
            foreach (var unit in targetUnits)
            {
                unit.Suicide();
            }
        }

        public void AdjustMove(int camp, int move, int unitId = -1)
        {
            var targetUnits = FindTargetUnit(camp, unitId);
            foreach (var unit in targetUnits)
            {
                // The Adjust methods add to the unit's temporary stats, while ChangeLevel and
                // ChangeExp modify its Role instead. A negative amount lowers the value.
                unit.TempMove += move;
            }
        }

        public void AdjusteDefend(int camp, int defend, int unitId = -1)
        {
            var targetUnits = FindTargetUnit(camp, unitId);
            foreach (var unit in targetUnits)
            {
                unit.TmpDefend += defend;
            }
        }

        public void AdjustHitRate(int camp, int hitRate, int unitId = -1)
        {
            var targetUnits = FindTargetUnit(camp, unitId);
            foreach (var unit in targetUnits)
            {
                unit.TmpHitRate += hitRate;
            }
        }

        public void AdjustDodge(int camp, int dodge, int unitId = -1)
        {
            var targetUnits = FindTargetUnit(camp, unitId);
            foreach (var unit in targetUnits)
            {
                unit.TmpDodge += dodge;
            }
        }

        public void AdjustLevel(int camp, int level, int unitId = -1)
        {
            var targetUnits = FindTargetUnit(camp, unitId);
            foreach (var unit in targetUnits)
            {
                unit.TmpLevel += level;
            }
        }

        public void ChangeLevel(int camp, int level, int unitId = -1)
        {
            var targetUnits = FindTargetUnit(camp, unitId);
            foreach (var unit in targetUnits)
            {
                unit.Role.Level += level;
            }
        }

        public void ChangeExp(int camp, int level, int unitId = -1)
        {
            var targetUnits = FindTargetUnit(camp, unitId);
            foreach (var unit in targetUnits)
            {
                // The value passed in as level is handed to AddExp as an experience amount.
                unit.Role.AddExp(level);
            }
        }

        public void EndGame(bool playerWin = true)
        {
            // The same fixed reason text is passed whether or not the player wins.
            CellGrid.EndGame(playerWin, "战败");
        }

        public void AddFlag(int flag)
        {
            Global.MainMeManager.MainPlayer.AddCombatFlag(Global.MainMeManager.MainPlayer.MainChapter, flag);
        }

        public void RemoveFlag(int flag)
        {
            Global.MainMeManager.MainPlayer.RemoveCombatFlag(Global.MainMeManager.MainPlayer.MainChapter, flag);
        }

        private List<Unit> FindTargetUnit(int camp, int unitId)
        {
            var retList = new List<Unit>();
            foreach (var unit in CellGrid.Units)
            {
                if (unit.CommanderNumber == camp)
                {
                    if (unitId == -1 || unit.Role.Id == unitId)
                    {
                        retList.Add(unit);
                    }
                }
            }
            return retList;
        }

        #endregion
    }
}
