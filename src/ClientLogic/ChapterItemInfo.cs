/*
 * A main and sub chapter number pair, forming one entry of the chapter selection list.
 */
namespace ClientLogic
{
    public class ChapterItemInfo
    {
        public int MainChapter;
        public int SubChapter;
    }
}
