/*
 * Serializable save record for one baggage page: its capacity, its maximum capacity and the saved
 * property entries it holds.
 */
using System.Collections.Generic;

namespace Common
{
    [System.Serializable]
    public class MySaveBaggageInfo : SaveBasicData
    {
        public BaggagePage page;
        public int capacity;
        public int maxCapacity;

        public List<MySavePropertyData> SaveItemList = new List<MySavePropertyData>();
    }
}
