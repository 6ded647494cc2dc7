/*
 * Runs the human side's turn: in an Auto round it hands the turn to an inner NaiveAiCommander,
 * otherwise it puts the grid into the waiting-for-input stage.
 */
namespace ClientLogic
{
    class HumanCommander : Commander
    {
        NaiveAiCommander ai;

        public HumanCommander()
        {
            CommanderNumber = 0;


            ai = new NaiveAiCommander(0);
        }

        public override void Play(CellGrid cellGrid)
        {
            if (cellGrid.ThisRoundMode == PlayMode.Auto)
            {
                ai.Play(cellGrid);
            }
            else
            {
                cellGrid.GameStage = new GameStageWaitingForInput(cellGrid);
            }
        }

        public override void Stop()
        {
        }
    }
}
