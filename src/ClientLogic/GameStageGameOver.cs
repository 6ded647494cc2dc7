/*
 * Terminal stage whose entry does nothing, adding no marking or input handling.
 */
namespace ClientLogic
{
#region Using Directives

#endregion

    public class GameStageGameOver : GameStage
    {
        public GameStageGameOver(CellGrid cellGrid)
            : base(cellGrid)
        {
        }

        public override void OnStateEnter()
        {
        }
    }
}
