/*
 * Base of the CellGrid's stages. By default a stage ignores clicks, highlights the cell under the
 * pointer, and on entry switches the grid to GameStageGameOver once only one side has units left.
 */
using System.Linq;

namespace ClientLogic
{
    public abstract class GameStage
    {
        protected CellGrid _cellGrid;

        protected GameStage(CellGrid cellGrid)
        {
            _cellGrid = cellGrid;
        }

        public virtual void OnStateEnter()
        {
            if (_cellGrid.Units != null && _cellGrid.Units.Select(u => u.CommanderNumber).Distinct().Count() == 1)
            {
                _cellGrid.GameStage = new GameStageGameOver(_cellGrid);
            }
        }

        public virtual void OnStateExit()
        {
        }

        public virtual void OnCellClicked(Cell cell)
        {
        }

        public virtual void OnUnitClicked(Unit unit)
        {
        }

        public virtual void OnCellSelected(Cell cell)
        {
            cell.MarkAsHighlighted();
        }

        public virtual void OnCellDeselected(Cell cell)
        {
            cell.UnMark();
        }
    }
}
