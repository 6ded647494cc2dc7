/*
 * Base for a side's controller, driven through Play and Stop.
 */
namespace ClientLogic
{
    public abstract class Commander
    {
        public int CommanderNumber;

        public abstract void Play(CellGrid cellGrid);
        public abstract void Stop();
    }
}
