/*
 * When created, copies the client's current PlayMode setting into the grid's ThisRoundMode, so the
 * next round uses it.
 */
#region Using Directives

using Common;

#endregion

namespace ClientLogic
{
    public class GameStageTurnChanging : GameStage
    {
        public GameStageTurnChanging(CellGrid cellGrid)
            : base(cellGrid)
        {
            cellGrid.ThisRoundMode = Singleton<DataManager>.getInstance().ClientSeting.PlayMode;
        }
    }
}
